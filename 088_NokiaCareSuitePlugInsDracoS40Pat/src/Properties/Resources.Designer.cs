namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest.Properties
{
    /// <summary>
    ///   Глобальный класс ресурсов для поиска локализованных строк и т. д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.DracoS40PatternTest.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурсов со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Start pattern test, pattern name &quot;{0}&quot;, display {1}.
        /// </summary>
        internal static string DisplayTest_Actions_TestFailed
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_Actions_TestFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Start pattern test, pattern name - {0}.
        /// </summary>
        internal static string DisplayTest_Actions_TestStarted
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_Actions_TestStarted", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Stop pattern test, pattern name - {0}.
        /// </summary>
        internal static string DisplayTest_Actions_TestStopFailed
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_Actions_TestStopFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Changing Product Mode to {0}.
        /// </summary>
        internal static string DisplayTest_ChangeProductMode
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_ChangeProductMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Change to Product Mode Test.
        /// </summary>
        internal static string DisplayTest_ChangeProductModeTest
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_ChangeProductModeTest", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Display tests data package is not available..
        /// </summary>
        internal static string DisplayTest_DataPackageNotAvailable
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_DataPackageNotAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Pattern Test.
        /// </summary>
        internal static string DisplayTest_DisplayName
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на No product test is available..
        /// </summary>
        internal static string DisplayTest_NoTestsAvailable
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_NoTestsAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на No pattern test has been selected..
        /// </summary>
        internal static string DisplayTest_PattenTestNotSelected
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_PattenTestNotSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Pattern Name.
        /// </summary>
        internal static string DisplayTest_PatternTestName
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_PatternTestName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Product is not connected..
        /// </summary>
        internal static string DisplayTest_ProductNotConnected
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_ProductNotConnected", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Displays Pattern Test.
        /// </summary>
        internal static string DisplayTest_WarningDialogTitle
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_WarningDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Data count does not correspond to the screens count. Expected: {0}, present: {1}.
        /// </summary>
        internal static string DisplayTest_WarningMessageFormat
        {
            get
            {
                return ResourceManager.GetString("DisplayTest_WarningMessageFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Pattern Test.
        /// </summary>
        internal static string Feature_DisplayName
        {
            get
            {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Icon Feature_Icon
        {
            get
            {
                object obj = ResourceManager.GetObject("Feature_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
