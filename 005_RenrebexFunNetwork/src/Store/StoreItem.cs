/*
 * Describes one product offered for sale, with its numeric and display price, its currency, an
 * active flag and its product type from the Windows store API, plus a text form that lists every
 * property.
 */
using Windows.ApplicationModel.Store;

namespace Renrebex.FunNetwork.Store
{
    public class StoreItem
    {
        public string Id { get; set; }
        public decimal Price { get; set; }

        public string FormattedPrice { get; set; }

        public string CurrencyId { get; set; }

        public bool IsActive { get; set; }

        public ProductType ProductType { get; set; }

        public override string ToString()
        {
            return string.Format("[StoreItem: Id={0}, Price={1}, FormattedPrice={2}, CurrencyId={3}, IsActive={4}, ProductType={5}]", Id, Price, FormattedPrice, CurrencyId, IsActive, ProductType);
        }
    }
}
