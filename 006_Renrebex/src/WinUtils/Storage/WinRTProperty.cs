/*
 * Adapts a WinRT IPropertySet to the IProperty interface: the indexer, Contains and Remove forward
 * straight to the wrapped set, whose reference is kept as given, so writes land in that set at
 * once.
 */
using System.Collections.Generic;
using Windows.Storage;
using Renrebex.WinUtils.Utils;
using Windows.Foundation.Collections;

namespace Renrebex.WinUtils.Storage
{
    class WinRTProperty: IProperty
    {
        IPropertySet _values;

        public WinRTProperty(IPropertySet values)
        {
            _values = values;
        }

        public object this[string key]
        {
            get { return _values[key]; }
            set { _values[key] = value; }
        }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }

        public bool Remove(string key)
        {
            return _values.Remove(key);
        }
    }
}
