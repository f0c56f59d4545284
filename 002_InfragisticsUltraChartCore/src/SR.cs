using System;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;


namespace Infragistics.UltraChart.Core {
    /// <summary>
    /// A strongly typed resource class, for looking up localized strings, etc.
    /// </summary>
    public sealed class SR {
        private ResourceManager resources = null;

        private SR() {
            string resourceFileName = @"Infragistics.UltraChart.Core.Strings";
            resources = new ResourceManager(resourceFileName, GetType().Assembly); 
        }

        /// <summary>
        /// Double-checked lock on typeof(SR): one instance is created lazily and shared.
        /// </summary>
        static private SR GetLoader() {
            if (loader==null) {
                Type t=typeof(SR);
                System.Threading.Monitor.Enter(t);
                try {
                    if (loader==null)
                        loader = new SR();
                }
                finally {
                    System.Threading.Monitor.Exit(t);
                }
            }
            return loader;
        }
    
        /// <summary>
        ///     A parameter-less form of the SR.GetString method.
        /// </summary>
        public static string GetString(string name) {
            return GetString(null, name);
        }
        /// <summary>
        ///     A formatting version of SR.GetString for ease of developer use.
        /// </summary>
        public static string GetString(string name, params object[] args) {
            return GetString(null, name, args);
        }
        /// <summary>
        ///     A globalizable version of SR.GetString for ease of developer use.
        /// </summary>
        public static string GetString(CultureInfo culture, string name) {
            return GetString(culture, name, null);
        }

        /// <summary>
        ///     A globalizable and formattable version of SR.GetString for ease of developer use.
        /// </summary>
        public static string GetString(CultureInfo culture, string name, params object[] args) {
            SR sys = GetLoader();
            if (sys==null)
                return null;
            // A null culture means the current UI culture. An unknown name yields null.
            string res = sys.resources.GetString(name, culture);
            // Formatting runs only when there are arguments, so a resource with braces passes
            // through unchanged when there are none.
            if (args!=null && args.Length>0)
                res = string.Format(res, args);
            
            return res;
        }

        /// <summary>
        ///     A version of SR.GetObject for ease of developer use.
        /// </summary>
        public static Bitmap GetBitmap(string name) {
            SR sys = GetLoader();
            if (sys==null)
                return null;

			// Throws InvalidCastException if the resource is not a Bitmap.
			return (Bitmap)sys.resources.GetObject(name);
        }
        private static SR loader = null;
    }

	[AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute {
        public LocalizedCategoryAttribute(string category) : base(category) {
        }

        protected override string GetLocalizedString(string value) {
            return SR.GetString(value);
        }
    }

	[AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
        private bool loaded = false;

        public LocalizedDescriptionAttribute(string description) : base(description) {
        }

        public override string Description {
            get {
                if (!loaded) {
                    loaded = true;
                    // Looked up once per attribute instance, using the constructor text as the
                    // resource key.
                    DescriptionValue = SR.GetString(base.Description);
                }

                return base.Description;
            }
        }
    }
}
