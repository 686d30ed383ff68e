/*
 * Checks UserData's JSON form and its change notices. A full round trip keeps every field, with
 * LoginType written as its name. Each writable property raises PropertyChanged with its own name.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrebex.FunNetwork.Data;
using Xunit;

namespace Renrebex.Tests.FunNetwork
{
    public class UserDataTests
    {
        [Fact]
        public void Json_RoundTripKeepsProfile_LoginTypeAsName()
        {
            var user = new UserData { UserID = "u-1", Nickname = "Rudolph", Birthday = 946684800000L, IsMinor = true,
                LoginType = ELoginType.Parent, IsIAPUser = true, IsPassedAgeGate = true, HaveKids = null };

            var json = JsonConvert.SerializeObject(user);
            var copy = JsonConvert.DeserializeObject<UserData>(json);

            Assert.Equal("Parent", (string)JObject.Parse(json)["LoginType"]);
            // Serialising the copy again must give identical JSON, so even the null HaveKids
            // survives the round trip.
            Assert.Equal(JsonConvert.SerializeObject(copy), json);
            Assert.Equal("Rudolph", copy.Nickname);
            Assert.Equal(946684800000L, copy.Birthday);
            Assert.True(copy.IsPassedAgeGate);
        }

        [Fact]
        public void EverySetter_NotifiesItsOwnPropertyName()
        {
            var user = new UserData();
            var changed = new List<string>();
            user.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            var properties = typeof(UserData).GetProperties().Where(p => p.CanWrite).ToList();
            foreach (var property in properties)
            {
                // Each property is set to the value it already has, so the test expects a notice
                // from every setter even when nothing changes, in the order GetProperties lists
                // them.
                property.SetValue(user, property.GetValue(user));
            }

            Assert.Equal(properties.Select(p => p.Name), changed);
        }
    }
}
