using System.ComponentModel;

namespace Renrebex.FunNetwork.Data
{
    /// <summary>
    /// Base of the data models: tells listeners which property changed.
    /// </summary>
    public abstract class BaseData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
