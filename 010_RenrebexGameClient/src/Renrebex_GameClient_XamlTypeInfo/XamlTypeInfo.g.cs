#pragma warning disable 1591

namespace Renrebex.GameClient.Renrebex_GameClient_XamlTypeInfo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::Windows.UI.Xaml.Markup;

    /// <summary>
    /// XAML type information of the app's own x:Class types (App, MainPage), in the form the XAML
    /// compiler generates for an app; every other type is asked of the shared library's provider.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class XamlTypeInfoProvider
    {
        private Dictionary<string, IXamlType> _xamlTypeCacheByName = new Dictionary<string, IXamlType>();

        private Dictionary<Type, IXamlType> _xamlTypeCacheByType = new Dictionary<Type, IXamlType>();

        private string[] _typeNameTable;

        private Type[] _typeTable;

        private List<IXamlMetadataProvider> _otherProviders;

        public IXamlType GetXamlTypeByType(Type type)
        {
            IXamlType xamlType;
            if (_xamlTypeCacheByType.TryGetValue(type, out xamlType))
            {
                return xamlType;
            }

            int typeIndex = LookupTypeIndexByType(type);
            if (typeIndex != -1)
            {
                xamlType = CreateXamlType(typeIndex);
            }
            if (xamlType == null)
            {
                xamlType = CheckOtherMetadataProvidersForType(type);
            }

            if (xamlType != null)
            {
                _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
            }
            return xamlType;
        }

        public IXamlType GetXamlTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            IXamlType xamlType;
            if (_xamlTypeCacheByName.TryGetValue(typeName, out xamlType))
            {
                return xamlType;
            }

            int typeIndex = LookupTypeIndexByName(typeName);
            if (typeIndex != -1)
            {
                xamlType = CreateXamlType(typeIndex);
            }
            if (xamlType == null)
            {
                xamlType = CheckOtherMetadataProvidersForName(typeName);
            }

            if (xamlType != null)
            {
                _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
            }
            return xamlType;
        }

        private void InitTypeTables()
        {
            _typeNameTable = new string[4];
            _typeNameTable[0] = "Renrebex.GameClient.App";
            _typeNameTable[1] = "Windows.UI.Xaml.Application";
            _typeNameTable[2] = "Renrebex.GameClient.MainPage";
            _typeNameTable[3] = "Windows.UI.Xaml.Controls.Page";

            _typeTable = new Type[4];
            _typeTable[0] = typeof(global::Renrebex.GameClient.App);
            _typeTable[1] = typeof(global::Windows.UI.Xaml.Application);
            _typeTable[2] = typeof(global::Renrebex.GameClient.MainPage);
            _typeTable[3] = typeof(global::Windows.UI.Xaml.Controls.Page);
        }

        private int LookupTypeIndexByName(string typeName)
        {
            if (_typeNameTable == null)
            {
                InitTypeTables();
            }
            for (int i = 0; i < _typeNameTable.Length; i++)
            {
                if (string.CompareOrdinal(_typeNameTable[i], typeName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        private int LookupTypeIndexByType(Type type)
        {
            if (_typeTable == null)
            {
                InitTypeTables();
            }
            for (int i = 0; i < _typeTable.Length; i++)
            {
                if (type == _typeTable[i])
                {
                    return i;
                }
            }
            return -1;
        }

        private object Activate_0_App() { return new global::Renrebex.GameClient.App(); }

        private object Activate_2_MainPage() { return new global::Renrebex.GameClient.MainPage(); }

        private IXamlType CreateXamlType(int typeIndex)
        {
            XamlSystemBaseType xamlType = null;
            XamlUserType userType;
            string typeName = _typeNameTable[typeIndex];
            Type type = _typeTable[typeIndex];

            switch (typeIndex)
            {
            case 0:   //  Renrebex.GameClient.App
                userType = new XamlUserType(typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Application"));
                userType.Activator = Activate_0_App;
                xamlType = userType;
                break;

            case 1:   //  Windows.UI.Xaml.Application
                xamlType = new XamlSystemBaseType(typeName, type);
                break;

            case 2:   //  Renrebex.GameClient.MainPage
                userType = new XamlUserType(typeName, type, GetXamlTypeByName("Windows.UI.Xaml.Controls.Page"));
                userType.Activator = Activate_2_MainPage;
                xamlType = userType;
                break;

            case 3:   //  Windows.UI.Xaml.Controls.Page
                xamlType = new XamlSystemBaseType(typeName, type);
                break;
            }
            return xamlType;
        }

        private List<IXamlMetadataProvider> OtherProviders
        {
            get
            {
                if (_otherProviders == null)
                {
                    _otherProviders = new List<IXamlMetadataProvider>();
                    IXamlMetadataProvider provider;
                    provider = new global::Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo.XamlMetaDataProvider() as IXamlMetadataProvider;
                    _otherProviders.Add(provider);
                }
                return _otherProviders;
            }
        }

        private IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            IXamlType xamlType = null;
            IXamlType foundXamlType = null;
            foreach (IXamlMetadataProvider xmp in OtherProviders)
            {
                xamlType = xmp.GetXamlType(typeName);
                if (xamlType != null)
                {
                    if (xamlType.IsConstructible)    // not Constructible means it might be a Return Type Stub
                    {
                        return xamlType;
                    }
                    foundXamlType = xamlType;
                }
            }
            return foundXamlType;
        }

        private IXamlType CheckOtherMetadataProvidersForType(Type type)
        {
            IXamlType xamlType = null;
            IXamlType foundXamlType = null;
            foreach (IXamlMetadataProvider xmp in OtherProviders)
            {
                xamlType = xmp.GetXamlType(type);
                if (xamlType != null)
                {
                    if (xamlType.IsConstructible)    // not Constructible means it might be a Return Type Stub
                    {
                        return xamlType;
                    }
                    foundXamlType = xamlType;
                }
            }
            return foundXamlType;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class XamlSystemBaseType : IXamlType
    {
        string _fullName;
        Type _underlyingType;

        public XamlSystemBaseType(string fullName, Type underlyingType)
        {
            _fullName = fullName;
            _underlyingType = underlyingType;
        }

        public string FullName { get { return _fullName; } }

        public Type UnderlyingType { get { return _underlyingType; } }

        virtual public IXamlType BaseType { get { throw new NotImplementedException(); } }
        virtual public IXamlMember ContentProperty { get { throw new NotImplementedException(); } }
        virtual public IXamlMember GetMember(string name) { throw new NotImplementedException(); }
        virtual public bool IsArray { get { throw new NotImplementedException(); } }
        virtual public bool IsCollection { get { throw new NotImplementedException(); } }
        virtual public bool IsConstructible { get { throw new NotImplementedException(); } }
        virtual public bool IsDictionary { get { throw new NotImplementedException(); } }
        virtual public bool IsMarkupExtension { get { throw new NotImplementedException(); } }
        virtual public bool IsBindable { get { throw new NotImplementedException(); } }
        virtual public IXamlType ItemType { get { throw new NotImplementedException(); } }
        virtual public IXamlType KeyType { get { throw new NotImplementedException(); } }
        virtual public object ActivateInstance() { throw new NotImplementedException(); }
        virtual public void AddToMap(object instance, object key, object item) { throw new NotImplementedException(); }
        virtual public void AddToVector(object instance, object item) { throw new NotImplementedException(); }
        virtual public void RunInitializer() { throw new NotImplementedException(); }
        virtual public object CreateFromString(string input) { throw new NotImplementedException(); }
    }

    internal delegate object Activator();

    /// <summary>
    /// An app's own page or application type: constructible, with no members of its own for XAML.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class XamlUserType : XamlSystemBaseType
    {
        IXamlType _baseType;

        public XamlUserType(string fullName, Type fullType, IXamlType baseType)
            : base(fullName, fullType)
        {
            _baseType = baseType;
        }

        public Activator Activator { get; set; }

        override public IXamlType BaseType { get { return _baseType; } }
        override public IXamlMember ContentProperty { get { return null; } }
        override public IXamlMember GetMember(string name) { return null; }
        override public bool IsArray { get { return false; } }
        override public bool IsCollection { get { return false; } }
        override public bool IsConstructible { get { return Activator != null; } }
        override public bool IsDictionary { get { return false; } }
        override public bool IsMarkupExtension { get { return false; } }
        override public bool IsBindable { get { return false; } }
        override public IXamlType ItemType { get { return null; } }
        override public IXamlType KeyType { get { return null; } }
        override public object ActivateInstance() { return Activator(); }

        override public void RunInitializer()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(UnderlyingType.TypeHandle);
        }
    }
}
