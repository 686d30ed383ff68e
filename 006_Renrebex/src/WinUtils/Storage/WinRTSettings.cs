/*
 * Exposes an ApplicationDataContainer as an ISettings tree. Each call that returns a settings
 * object builds a new wrapper around this container or one of its child containers, so wrappers
 * keep no state beyond that reference. Values exposes the container's property set through
 * WinRTProperty.
 */
using System.Diagnostics;
using Windows.Storage;
using Renrebex.WinUtils.Utils;

namespace Renrebex.WinUtils.Storage
{
    [DebuggerDisplay("Name = {Name}")]
    class WinRTSettings : ISettings
    {
        private ApplicationDataContainer _dataContainer;


        public WinRTSettings(ApplicationDataContainer container)
        {
            _dataContainer = container;
        }

        public string Name
        {
            get { return _dataContainer.Name; }
        }

        public IProperty Values 
        {
            get { return new WinRTProperty(_dataContainer.Values); }
        }


        /// <summary>
        /// Returns null rather than throwing when no child of that name exists; the name is first
        /// checked with Assert.HasText.
        /// </summary>
        public ISettings GetContainer(string containerName) 
        {
            Assert.HasText(containerName, "containerName");

            if (!_dataContainer.Containers.ContainsKey(containerName))
                return null;

            return new WinRTSettings(_dataContainer.Containers[containerName]);
        }
        public ISettings CreateContainer(string containerName)
        {
            Assert.HasText(containerName, "containerName");

            // An existing child is handed back through GetContainer, so repeated calls with one
            // name wrap the same stored container.
            if (_dataContainer.Containers.ContainsKey(containerName))
                return GetContainer(containerName);

            ApplicationDataContainer c = _dataContainer.CreateContainer(containerName, ApplicationDataCreateDisposition.Always);
            return new WinRTSettings(c);
        }
        public void DeleteContainer(string containerName)
        {
            Assert.HasText(containerName, "containerName");

            _dataContainer.DeleteContainer(containerName);
        } 
    }
}
