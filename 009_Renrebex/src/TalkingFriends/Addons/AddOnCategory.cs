/*
 * Describes one add-on category as a record fixed at construction, since every property has a
 * private setter. Newtonsoft.Json serializes it with Id named "categoryId" and Folder named
 * "categoryFolder", while the other properties keep their own names. ToString lists every field in
 * one bracketed line.
 */
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Renrebex.TalkingFriends.Addons
{
    [JsonObject]
    public class AddOnCategory
    {
        /// <summary>
        /// These are static readonly rather than const, so other assemblies read the ids at run
        /// time instead of copying them in at build time.
        /// </summary>
        public static readonly string MY_ITEMS_CATEGORY_ID = "myitems";
        public static readonly string DRINKS_CATEGORY_ID = "drinks";
		
		/// <summary>
		/// Folder comes before description here, but the properties are declared the other way
		/// round, so positional callers must keep this order.
		/// </summary>
		public AddOnCategory(string id, string folder, string description, bool hidden, string iconUrl, int position, bool showIndexList)
		{
            this.Id = id;
            this.Description = description;
		    this.Folder = folder;
            this.IconUrl = iconUrl;
            this.IsHidden = hidden;
		    this.Position = position;
            this.ShowIndexList = showIndexList;
		}
        
		[JsonProperty("categoryId")]
        public string Id { get; private set; }

        public string Description{ get; private set; }

        public int Position { get; private set; }

        [JsonProperty("categoryFolder")]
        public string Folder { get; private set; }

        public string IconUrl { get; private set; }

        public bool IsHidden { get; private set; }

        public bool ShowIndexList { get; private set; }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("AddOnCategory [id=");
            builder.Append(Id);
            builder.Append(", description=");
            builder.Append(Description);
            builder.Append(", position=");
            builder.Append(Position);
            builder.Append(", folder=");
            builder.Append(Folder);
            builder.Append(", iconUrl=");
            builder.Append(IconUrl);
            builder.Append(", hidden=");
            // Booleans append as "True" or "False", so a hidden category prints "hidden=True".
            builder.Append(IsHidden);
            builder.Append(", showIndexList=");
            builder.Append(ShowIndexList);
            builder.Append("]");
            return builder.ToString();
        }
	}
}
