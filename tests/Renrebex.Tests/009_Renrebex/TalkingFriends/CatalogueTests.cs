/*
 * Feeds JSON catalogues to the IAP pack manager and to the add-on store inventory and
 * unmarshaller, then checks what each keeps and how it links or derives values. Both tests use the
 * shared storage set up by TalkingFriendsTestSetup.Install, so they join the StorageManager
 * collection. The add-on test also needs an engine and puts in TestEngine when none is set.
 */
using System.Reflection;
using Newtonsoft.Json.Linq;
using Renrebex.Core;
using Renrebex.TalkingFriends.Addons;
using Renrebex.TalkingFriends.Iap;
using Xunit;

namespace Renrebex.Tests.TalkingFriends
{
    [Collection("StorageManager")]
    public class CatalogueTests
    {
        public CatalogueTests()
        {
            // Runs before every test, because xUnit builds a new instance of the class for each
            // test.
            TalkingFriendsTestSetup.Install();
        }

        [Fact]
        public void IapPackCatalogueKeepsPacksWithItems()
        {
            var manager = IapPackManager.Instance;
            manager.Setup(JObject.Parse(@"{ 'iapuPacks': [
                { 'id': 'pack.small', 'price': '0.99', 'items': [ { 'name': 'coins', 'amount': 100, 'amountText': '100 coins' } ] },
                { 'id': 'pack.big', 'priceUSD': '4.99', 'price': '5', 'items': [ { 'name': 'coins', 'amount': 600 } ] },
                { 'id': 'pack.empty', 'price': '1', 'items': [] } ] }"));

            Assert.True(manager.IsReady);
            // A pack with an empty item list is dropped from the map.
            Assert.False(manager.IapPackMap.ContainsKey("pack.empty"));
            Assert.Equal(100, manager.GetAmount("pack.small", "coins"));
            Assert.Equal("100 coins", manager.GetAmountText("pack.small", "coins"));
            // An unknown pack gives 0 rather than throwing.
            Assert.Equal(0, manager.GetAmount("pack.unknown", "coins"));
            // The store knows no price here, so the catalogue's own one is given, USD first.
            Assert.Equal("4.99", manager.GetPrice("pack.big"));
        }

        [Fact]
        public void AddOnCatalogueLinksAddOnsToTheirCategories()
        {
            // Installs an engine only if none is set, so one put in place by another test is kept.
            if (Engine.Instance == null)
            {
                Engine.Instance = DispatchProxy.Create<IEngine, TestEngine>();
            }
            var json = JObject.Parse(@"{ 'storeInventory': {
                'addOnNumberLimit': 12, 'dlBaseUrl': 'http://cdn.test/dl/',
                'categories': [
                    { 'categoryId': 'myitems', 'categoryFolder': 'cats', 'description': 'My items', 'position': 0, 'showIndexList': true },
                    { 'categoryId': 'hats', 'categoryFolder': 'cats', 'description': 'Hats', 'position': 1, 'showIndexList': false } ],
                'addOns': [
                    { 'addOnId': 'cap', 'categories': [ 'hats', 'shoes' ], 'price': 100, 'animationUrls': '3.zip', 'iconFolder': 'icons', 'iconUrl': 'png' } ],
                'withdrawnAddOnIds': [ 'old', 'old' ] } }");

            var inventory = new StoreInventory();
            inventory.Setup(json);
            var categories = AddOnUnmarshaller.UnmarshallCategories(json);
            var cap = AddOnUnmarshaller.UnmarshallAddOns(json, categories)["cap"];

            Assert.True(inventory.IsReady);
            // The inventory is expected to report 9, not the 12 given in the JSON.
            Assert.Equal(9, inventory.AddOnNumberLimit);
            Assert.Equal(2, categories.Count);
            Assert.False(categories["hats"].ShowIndexList);
            // 'shoes' is not a known category, so cap links only to hats, and to the very object
            // the category map holds.
            Assert.Same(categories["hats"], Assert.Single(cap.CategoryMap).Value);
            // The version 3 is expected from animationUrls "3.zip".
            Assert.Equal(3, cap.AddOnVersion);
            // The icon address is expected to join dlBaseUrl, iconFolder, the add-on id, a 148
            // segment, and iconUrl as the extension.
            Assert.Equal("http://cdn.test/dl/icons/cap.148.png", inventory.GetIconUrl(cap));
            // The duplicate withdrawn id comes back only once.
            Assert.Equal(new[] { "old" }, AddOnUnmarshaller.UnmarshallWithdrawns(json));
        }
    }

    /// <summary>
    /// Engine for the catalogue: only the video size is read; every other member gives its
    /// type's default.
    /// </summary>
    public class TestEngine : DispatchProxy
    {
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            // VideoHeight answers 960; any other value type gets its default, and reference types
            // and void get null.
            if (targetMethod.Name == "get_VideoHeight")
            {
                return 960;
            }
            var type = targetMethod.ReturnType;
            return type.IsValueType && type != typeof(void) ? System.Activator.CreateInstance(type) : null;
        }
    }
}
