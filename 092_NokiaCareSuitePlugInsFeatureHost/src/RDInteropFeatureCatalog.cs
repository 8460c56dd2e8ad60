/*
 * Exposes plug-in types found by a PlugInManager scan as MEF part definitions, so they can be
 * composed like attributed parts. The scan runs lazily on the first read of Parts, and its result
 * is published once for all threads. Each plug-in type becomes a part whose imports come from its
 * constructor parameters and whose single export is either a feature export with FeatureAttribute
 * metadata or a plain export under the type's own contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Linq;
using Microsoft.Win32;
using Nokia.RD.PlugIn;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Imports RD PlugIns as features.
    /// </summary>
    public sealed class RDInteropFeatureCatalog : ComposablePartCatalog
    {
        /// <summary>
        /// Built on first access; the scan paths enumerable is captured and enumerated only then,
        /// not in the constructor.
        /// </summary>
        private readonly Lazy<IQueryable<ComposablePartDefinition>> parts;

        public RDInteropFeatureCatalog(params string[] scanPaths) : this((IEnumerable<string>)scanPaths)
        {
        }

        public RDInteropFeatureCatalog(IEnumerable<string> scanPaths)
        {
            if (scanPaths == null)
            {
                throw new ArgumentNullException("scanPaths");
            }

            // isThreadSafe true means concurrent first reads run the scan once and all see the
            // same array.
            parts = new Lazy<IQueryable<ComposablePartDefinition>>(() =>
            {
                using (var pim = new PlugInManager())
                {
                    foreach (var scanPath in scanPaths)
                    {
                        // Each path is assigned and scanned in turn on the same manager.
                        pim.PlugInScanPath = scanPath;
                        pim.Scan();
                    }

                    try
                    {
                        // ToArray forces every part definition to be built here, before the
                        // finally block clears the plug-in list.
                        return pim.PlugIns.Cast<PlugInItem>().Select(p => CreatePartDefinition(p.PlugInType)).ToArray().AsQueryable();
                    }
                    finally
                    {
                        // Suppress finalization of plugin items and clear them before PlugInManager is disposed
                        foreach (PlugInItem plugInItem in pim.PlugIns)
                        {
                            GC.SuppressFinalize(plugInItem);
                        }
                        pim.PlugIns.Clear();
                    }
                }
            }, true);
        }

        public override IQueryable<ComposablePartDefinition> Parts
        {
            get { return parts.Value; }
        }

        /// <summary>
        /// The part is disposable when the type implements IDisposable. Imports are resolved lazily
        /// from the single public instance constructor declared on the type, one required import
        /// per parameter under the parameter type's contract; Single throws if there isn't exactly
        /// one such constructor.
        /// </summary>
        private static ComposablePartDefinition CreatePartDefinition(Type type)
        {
            return ReflectionModelServices.CreatePartDefinition(new Lazy<Type>(() => type), typeof(IDisposable).IsAssignableFrom(type), new Lazy<IEnumerable<ImportDefinition>>(() => type.GetConstructors(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly).Single().GetParameters().Select(pi => ReflectionModelServices.CreateImportDefinition(new Lazy<System.Reflection.ParameterInfo>(() => pi), AttributedModelServices.GetContractName(pi.ParameterType), AttributedModelServices.GetTypeIdentity(pi.ParameterType), null, ImportCardinality.ExactlyOne, CreationPolicy.Any, null)).ToArray()), new Lazy<IEnumerable<ExportDefinition>>(() =>
            {
                ExportDefinition ed;
                {
                    var featureAttribute = (FeatureAttribute)Attribute.GetCustomAttribute(type, typeof(FeatureAttribute));
                    // Types with FeatureAttribute export under the contract "Feature", with
                    // metadata keys matching IFeatureMetadata plus ProductAdaptationName, which is
                    // null when the type has no FeatureImplementationAttribute.
                    if (featureAttribute != null)
                    {
                        FeatureImplementationAttribute implementationAttribute = (FeatureImplementationAttribute)Attribute.GetCustomAttribute(type, typeof(FeatureImplementationAttribute));
                        ed = ReflectionModelServices.CreateExportDefinition(new LazyMemberInfo(type), "Feature", new Lazy<IDictionary<string, object>>(() => new Dictionary<string, object>
                        {
                            {"ExportTypeIdentity", AttributedModelServices.GetTypeIdentity(type)},
                            {"FeatureName", featureAttribute.FeatureName},
                            {"FeatureIconResourceKey", featureAttribute.FeatureIconResourceKey},
                            {"FeatureDisplayNameResourceKey", featureAttribute.FeatureDisplayNameResourceKey},
                            {"ProductAdaptationName", implementationAttribute == null ? null : implementationAttribute.AdaptationName},
                            {"ResourceSource", featureAttribute.ResourceSource},
                            {"ImplementingType", type}
                        }), null);
                    }
                    else
                    {
                        // Other types export under their own type's contract, with only the type
                        // identity as metadata.
                        ed = ReflectionModelServices.CreateExportDefinition(new LazyMemberInfo(type), AttributedModelServices.GetContractName(type), new Lazy<IDictionary<string, object>>(() => new Dictionary<string, object> { { "ExportTypeIdentity", AttributedModelServices.GetTypeIdentity(type) } }), null);
                    }
                }
                return Array.AsReadOnly(new[] { ed });
            }), null, null);
        }
    }
}
