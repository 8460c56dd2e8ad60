/*
 * A MEF export attribute for window classes that carries a non-null export name besides the
 * exported type; a class can carry at most one of these attributes.
 */
using System;
using System.ComponentModel.Composition;

namespace FuseUINext
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class WindowExportAttribute : ExportAttribute
    {
        private readonly string exportName;

        public WindowExportAttribute(Type exportType, string exportName) : base(exportType)
        {
            // Null is rejected here, while any other string, including an empty one, is accepted.
            if (exportName == null)
            {
                throw new ArgumentNullException("exportName");
            }

            this.exportName = exportName;
        }

        public string ExportName
        {
            get { return exportName; }
        }
    }
}
