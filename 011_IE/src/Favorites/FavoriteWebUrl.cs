/*
 * A favorite web address record whose ID is set to a new GUID string when it is constructed.
 */
using System;

namespace IE.Favorites
{
    public class FavoriteWebUrl
    {
        public FavoriteWebUrl()
        {
            this.ID = Guid.NewGuid().ToString();
        }
        public String ID { get; set; }
        public String Name { get; set; }
        public String UrlName { get; set; }
        public String UrlAddress { get; set; }
    }
}
