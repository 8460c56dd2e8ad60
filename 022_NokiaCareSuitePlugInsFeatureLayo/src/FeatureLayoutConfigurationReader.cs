/*
 * Turns an XML stream whose root element is FeatureGroups into a tree of FeatureLayoutGroup
 * objects, wrapped in a FeatureLayoutConfiguration and exported through MEF as the
 * IFeatureLayoutConfigurationReader. Read loads the whole document and walks each top-level
 * FeatureGroup with one navigator. It hands nested FeatureGroup children to
 * ReadNestedFeatureGroup, which recurses and leaves the navigator past the element it read so the
 * caller can go on with the siblings. Top-level Feature elements go straight onto the unnamed root
 * group.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader
{
    /// <summary>
    /// This class reads the XML configuration file stream storing the feature group 
    /// configuration to the <code>IFeatureLayoutConfiguration</code> object.  
    /// </summary>
    [Export(typeof(IFeatureLayoutConfigurationReader))]
    [SuppressMessage("Microsoft.Maintainability",
                     "CA1506:AvoidExcessiveClassCoupling",
                     Justification = "This class is closely coupled with its partner class.")]
    public sealed class FeatureLayoutConfigurationReader : IFeatureLayoutConfigurationReader
    {
        #region Constants
        /// <summary>
        /// Absolute paths, so only direct children of the document's FeatureGroups root match;
        /// nested groups are reached by walking children instead.
        /// </summary>
        private const string FeatureGroupXPathQuery =
           "/FeatureGroups/FeatureGroup";

        private const string FeatureXPathQuery =
           "/FeatureGroups/Feature"; 
        
        private const string FeatureGroupAttributeName = "Name";
        #endregion

        #region Methods
        /// <summary>
        /// Reads the provided stream containing XML data (file stream for example).
        /// </summary>
        /// <param name="stream">The stream to XML data.</param>
        /// <returns>Configuration representing feature group configuration
        /// </returns>
        [SuppressMessage("Microsoft.Naming",
                  "CA1720: IdentifiersShouldNotContainTypeNames",
                  MessageId = "object")]
        public IFeatureLayoutConfiguration Read(Stream stream)
        {
            // Checked outside the try block, so a null stream surfaces as ArgumentNullException
            // rather than being wrapped in InvalidOperationException below.
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // Specifies a set of features to support on the XmlReader object
            var settings = new XmlReaderSettings()
            {
                //Ignore all whitespaces in the XML data 
                IgnoreWhitespace = true,

                //Ignore all comments in the XML data 
                IgnoreComments = true,
            };

            // Disposing this reader does not close the caller's stream, because CloseInput is left
            // at its default of false.
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                try
                {
                    // The root group keeps an empty Name and collects both the top-level groups
                    // and the top-level features.
                    var root = new FeatureLayoutGroup();

                    var xdoc = new XmlDocument();
                    xdoc.Load(reader);

                    XPathNavigator nav = xdoc.CreateNavigator();

                    XPathNodeIterator iter = nav.Select(FeatureGroupXPathQuery);
                    while (iter.MoveNext())
                    {
                        var featureGroup = new FeatureLayoutGroup();
                        featureGroup.Name = iter.Current.GetAttribute(FeatureGroupAttributeName, string.Empty);

                        FeatureLayoutGroup parentGroup = featureGroup;
                        
                        // From here the navigator returned by Current is moved across this group's
                        // children in document order.
                        bool hasChildren = iter.Current.MoveToFirstChild();

                        while (hasChildren)
                        {
                            if (iter.Current.Name == "FeatureGroup")
                            {
                                // Whether this child group is the last sibling is checked on a
                                // clone before recursing, because ReadNestedFeatureGroup leaves
                                // the navigator on the group itself when no sibling follows, and
                                // the loop would otherwise read it again.
                                bool isLastChild = !iter.Current.Clone().MoveToNext();
                                FeatureLayoutGroup childGroup = ReadNestedFeatureGroup(iter);
                                parentGroup.AddFeatureGroup(childGroup);
                                if (isLastChild)
                                {
                                    break;
                                }

                                // No MoveToNext here, since the nested read has already advanced
                                // to the next sibling.
                                continue;
                            }
                            else
                            {
                                // Any child that is not a FeatureGroup is taken as a feature, and
                                // the text inside the element becomes the feature string.
                                string content = iter.Current.InnerXml;
                                parentGroup.AddFeature(content);
                            }

                            if (!iter.Current.MoveToNext())
                            {
                                break;
                            }
                        }
                        
                        root.AddFeatureGroup(parentGroup);
                    }

                    // Top-level Feature elements are added after all groups, e.g. a root holding
                    // group A, containing feature x, plus feature z yields root groups A and root
                    // features z, with A holding x.
                    iter = nav.Select(FeatureXPathQuery);
                    while (iter.MoveNext())
                    {
                        string featureId = iter.Current.InnerXml;
                        root.AddFeature(featureId);
                    }

                    return new FeatureLayoutConfiguration(root);
                }
                catch (Exception e)
                {
                    // Any failure, such as malformed XML, is traced as a warning and rethrown as
                    // InvalidOperationException with the original as inner exception.
                    Tracer<FeatureLayoutConfigurationReader>.WriteWarning(e);
                    throw new InvalidOperationException("Read configuration file failed", e);
                }
            }
        }

        /// <summary>
        /// Reads the FeatureGroup element at the iterator's current navigator with its children,
        /// then moves that navigator to the element's next sibling; when none exists MoveToNext
        /// fails and it stays on the element.
        /// </summary>
        private FeatureLayoutGroup ReadNestedFeatureGroup(XPathNodeIterator iterator)
        {
            FeatureLayoutGroup group = new FeatureLayoutGroup();
            group.Name = iterator.Current.GetAttribute(FeatureGroupAttributeName, string.Empty);

            FeatureLayoutGroup parentGroup = group;

            // An empty group steps straight to its next sibling.
            if (!iterator.Current.MoveToFirstChild())
            {
                iterator.Current.MoveToNext();
                return parentGroup;
            }

            bool hasNext = true;
            // Child groups are read only at the start: up to two leading FeatureGroup children are
            // read by recursion, each call moving past the group it read.
            if (iterator.Current.Name == "FeatureGroup")
            {
                hasNext = iterator.Current.Clone().MoveToNext();
                parentGroup.AddFeatureGroup(ReadNestedFeatureGroup(iterator));
            }

            if (hasNext && iterator.Current.Name == "FeatureGroup")
            {
                parentGroup.AddFeatureGroup(ReadNestedFeatureGroup(iterator));    
            }

            // Once a Feature is reached, it and every later sibling, whatever its name, are added
            // as features.
            if (iterator.Current.Name == "Feature")
            {
                string content = iterator.Current.InnerXml;
                parentGroup.AddFeature(content);

                while (iterator.Current.MoveToNext())
                {
                    content = iterator.Current.InnerXml;
                    parentGroup.AddFeature(content);
                }
            }

            // Back up to this group's element and then on to its sibling, which is where the
            // caller continues.
            iterator.Current.MoveToParent();
            iterator.Current.MoveToNext();
            return parentGroup;
        }
        #endregion
    }
}
