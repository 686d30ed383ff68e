using System;

namespace Renrebex.FunNetwork.Data
{
    /// <summary>
    /// Names the account field a property maps to, per user level ("Minor" or "Major"); a null
    /// level applies to every level.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class AccountConnectAttribute : Attribute
    {
        public AccountConnectAttribute(string property, string userLevel = null)
        {
            Property = property;
            UserLevel = userLevel;
        }

        public string Property { get; private set; }

        public string UserLevel { get; private set; }
    }
}
