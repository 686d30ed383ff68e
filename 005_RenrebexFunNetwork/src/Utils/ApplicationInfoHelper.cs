/*
 * Reads the app's title, version, author, description, product id and publisher id once, from the
 * running package's identity and from AppxManifest.xml. Every property starts out empty, so a
 * failed read leaves empty strings or Guid.Empty rather than null. Manifest reading stops at the
 * first failure and only logs a warning, so properties read before that point keep their values.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Windows.ApplicationModel;
using Renrebex.WinUtils.Log;

namespace Renrebex.FunNetwork.Utils
{
    internal static class ApplicationInfoHelper
    {
        private static readonly string TAG = "ApplicationInfoHelper";

        internal static string Title { get; private set; }

        internal static string Version { get; private set; }

        internal static string Author { get; private set; }

        internal static string Description { get; private set; }

        internal static Guid ProductId { get; private set; }

        internal static Guid PublisherId { get; private set; }

        /// <summary>
        /// Runs once, before any property is first read, and it must not throw: an exception here
        /// would make every later access to the type fail.
        /// </summary>
        static ApplicationInfoHelper()
        {
            Title = string.Empty;
            Version = string.Empty;
            Author = string.Empty;
            Description = string.Empty;
            ProductId = Guid.Empty;
            PublisherId = Guid.Empty;

            try
            {
                // load app version & publisher id
                var package = Package.Current;

                var packageVersion = package.Id.Version;
                Version = string.Format("{0}.{1}.{2}.{3}", packageVersion.Major, packageVersion.Minor, packageVersion.Build, packageVersion.Revision);

                package.Id.Publisher.Substring(3);
                // This parse has its own try, so a publisher that is not a Guid after its first
                // three characters are dropped leaves PublisherId empty without skipping the
                // manifest reads below.
                try
                {
                    PublisherId = Guid.Parse(package.Id.Publisher.Substring(3));
                }
                catch
                {
                    // ignore
                }

                var root = XDocument.Load("AppxManifest.xml", LoadOptions.None);

                XNamespace smns2010 = "http://schemas.microsoft.com/appx/2010/manifest";
                XNamespace smns2014 = "http://schemas.microsoft.com/appx/2014/manifest";
                XNamespace phone2014 = "http://schemas.microsoft.com/appx/2014/phone/manifest";

                // Load title
                Title = root.Descendants(smns2010 + "DisplayName")
                    .First().Value;

                // author
                Author = root.Descendants(smns2010 + "PublisherDisplayName")
                    .First().Value;

                // description
                var visualElem = root.Descendants(smns2014 + "VisualElements").First();
                // A missing Description attribute throws here, which leaves Description and
                // ProductId at their defaults.
                Description = visualElem.Attribute("Description").Value;

                // ApplicationProductId
                ProductId = Guid.Parse(root.Descendants(phone2014 + "PhoneIdentity")
                    .First().Attribute("PhoneProductId").Value);
            }
            catch (Exception ex)
            {
                var msg = string.Format("Unable to parse application data from manifest data. Additional info: {0}", ex.Message);
                Logger.WarnT(TAG, msg);
            }
        }
    }
}
