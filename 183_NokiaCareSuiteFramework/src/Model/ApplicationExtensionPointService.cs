using System;
using System.Collections.Generic;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.Framework.Properties;
using Nokia.CareSuite.Framework.Service;

namespace Nokia.CareSuite.Framework.Model
{
    /// <summary>
    /// A service for storing extension points. This can be used to share
    /// extension points between tools.
    /// </summary>
    public sealed class ApplicationExtensionPointService : ServiceBase
    {
        private readonly Dictionary<string, object> extensionPoints;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ApplicationExtensionPointService()
        {
            extensionPoints = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets the extension point specified by the name.
        /// </summary>
        /// <param name="name">Name of the extension point to find.</param>
        /// <returns>Extension point with given name. Null if not found.</returns>
        public object GetExtensionPoint(string name)
        {
            CheckNameParameter(name);
            object extensionPoint;
            extensionPoints.TryGetValue(name, out extensionPoint);
            return extensionPoint;
        }

        /// <summary>
        /// Gets the extension point with specified name giving it's type explicitly.
        /// </summary>
        /// <typeparam name="T">Type of the extension object to find.</typeparam>
        /// <param name="name">Name of the extension point to find.</param>
        /// <returns>Extenstion point as it's real type.</returns>
        public T GetExtensionPoint<T>(string name)
        {
            object foundExtensionPoint;
            extensionPoints.TryGetValue(name, out foundExtensionPoint);

            if (foundExtensionPoint != null && foundExtensionPoint is T)
            {
                return (T)foundExtensionPoint;
            }

            return default(T);
        }

        /// <summary>
        /// Returns a list of extension points that are saved.
        /// </summary>
        /// <returns>A list of names of the extension points that have been saved.</returns>
        public string[] GetExtensionPointNames()
        {
            List<string> names = new List<string>();
            foreach (string name in extensionPoints.Keys)
            {
                names.Add(name);
            }

            return names.ToArray();
        }

        /// <summary>
        /// Returns an array of extension points with the specified type.
        /// </summary>
        /// <typeparam name="T">Type of the extension point object to find.</typeparam>
        /// <returns>An array of extension points where there are none found.</returns>
        public T[] GetExtensionPoints<T>()
        {
            List<T> extensionObjects = new List<T>();

            foreach (object extensionPoint in extensionPoints.Values)
            {
                if (extensionPoint is T)
                {
                    extensionObjects.Add((T)extensionPoint);
                }
            }

            return extensionObjects.ToArray();
        }

        /// <summary>
        /// Gets the extension point(s) specified by the type.
        /// </summary>
        /// <param name="type">Type of the extension to find.</param>
        /// <returns>Array of extensions with specified type. Null if type is null.</returns>
        public object[] GetExtensionPointsByType(Type type)
        {
            if (type == null)
            {
                return null;
            }

            List<object> extensionPointsByType = new List<object>();
            foreach (object extensionPoint in extensionPoints.Values)
            {
                if (extensionPoint.GetType().Equals(type))
                {
                    extensionPointsByType.Add(extensionPoint);
                }
            }

            return extensionPointsByType.ToArray();
        }

        /// <summary>
        /// Returns the type of the extension point that is saved with the given name.
        /// </summary>
        /// <param name="type">Name of the extension point to find.</param>
        /// <returns>Type of the extension point.</returns>
        public Type GetExtensionPointType(string type)
        {
            CheckNameParameter(type);
            return extensionPoints[type].GetType();
        }

        /// <summary>
        /// Stores an extension point.
        /// </summary>
        /// <param name="name">Name of the extension point to be stored. This is for easier identification of the extension and should be as unique as possible.</param>
        /// <param name="extensionPoint">Extension to be stored.</param>
        public void RegisterExtensionPoint(string name, object extensionPoint)
        {
            CheckNameParameter(name);

            if (extensionPoints.ContainsKey(name))
            {
                throw new InvalidOperationException("Name of the extension point is already taken.");
            }

            extensionPoints.Add(name, extensionPoint);
        }

        /// <summary>
        /// Starts the service.
        /// </summary>
        public override void StartService()
        {
            base.StartService();
            CareSuiteTracer<ApplicationExtensionPointService>.WriteInformation("ApplicationExtensionPointService service has started.");
        }

        /// <summary>
        /// Stops the service
        /// </summary>
        public override void StopService()
        {
            base.StopService();
            CareSuiteTracer<ApplicationExtensionPointService>.WriteInformation("ApplicationExtensionPointService service has stopped.");
        }

        static void CheckNameParameter(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(Resources.ArgumentException_ApplicationExtensionPointService_CheckNameParameter, "name");
            }
        }
    }
}
