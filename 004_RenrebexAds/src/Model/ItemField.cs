/*
 * One weighted entry, serialized as the XML attributes ItemType and Probability.
 */
using System.Xml.Serialization;

namespace Renrebex.Ads.Model
{
	[XmlInclude(typeof(ItemField))]
	public class ItemField
	{
		string itemType;
		int probability;

		[XmlAttribute]
		public string ItemType 
		{
			get { return itemType; }
			set { itemType = value; }
		}

		[XmlAttribute]
		public int Probability 
		{
			get { return probability; }
			set { probability = value; }
		}
	}
}
