using Renrebex.TalkingFriends.TalkingFriends_WP81_XamlTypeInfo;
using Windows.UI.Xaml.Markup;
using Xunit;

namespace Renrebex.Tests.XamlTypeInfo
{
    /// <summary>
    /// The library's XAML metadata as App hands it to the XAML host: type and member lookups only,
    /// so nothing here creates a WinRT object.
    /// </summary>
    public class XamlMetaDataProviderTests
    {
        [Fact]
        public void LibraryControlIsFoundByNameWithItsMembers()
        {
            IXamlMetadataProvider provider = new XamlMetaDataProvider();

            IXamlType type = provider.GetXamlType("Renrebex.UI.NinePatchButton");

            Assert.NotNull(type);
            Assert.Equal(typeof(Renrebex.UI.NinePatchButton), type.UnderlyingType);
            Assert.Equal("Windows.UI.Xaml.Controls.ContentControl", type.BaseType.FullName);
            Assert.True(type.IsConstructible);
            Assert.Same(type, provider.GetXamlType(typeof(Renrebex.UI.NinePatchButton)));

            IXamlMember margin = type.GetMember("IconMargin");
            Assert.Equal("IconMargin", margin.Name);
            Assert.Equal("Windows.UI.Xaml.Thickness", margin.Type.FullName);
            Assert.True(margin.IsDependencyProperty);
            Assert.False(margin.IsReadOnly);
            Assert.Equal("String", type.GetMember("Text").Type.FullName);
            Assert.Null(type.GetMember("NoSuchMember"));

            // A member without a setter is reported read-only.
            Assert.True(provider.GetXamlType("Renrebex.UI.NinePatchImage").GetMember("NinePatchPadding").IsReadOnly);
        }

        [Fact]
        public void UnknownNameGivesNoType()
        {
            IXamlMetadataProvider provider = new XamlMetaDataProvider();

            Assert.Null(provider.GetXamlType("Renrebex.UI.NoSuchControl"));
            Assert.Null(provider.GetXamlType(""));
        }
    }
}
