/*
 * Extension helpers that map a numeric category id to an ItemType and find named attributes on
 * penetration items. The three GetCategoryType overloads all route through CategoryToType, and the
 * named attribute getters route through GetAttribute. GetAttribute compares names exactly and
 * case-sensitively, returning the first match or null.
 */
using System.Collections.Generic;
using System.Linq;
using Models.Helpers;
using Models.SearchResults;
using Models.Service;

namespace Models.Extensions
{
	public static class PenetrationExtensions
	{
		public static ItemType GetCategoryType(this PenetrationEntity penetration)
		{
            return CategoryToType(penetration.CategoryId);
		}

        public static ItemType GetCategoryType(this PenetrationInfo penetrationInfo)
        {
            return CategoryToType(penetrationInfo.CategoryId);
        }

		public static ItemType GetCategoryType(this ItemSearchResult itemSearchResult)
		{
			return CategoryToType(itemSearchResult.CategoryId);
		}

        /// <summary>
        /// Uses the same literal as PenetrationAttributeNameConstants.ArticleNumber.
        /// </summary>
        public static PenetrationAttributeEntity GetArticleNumber(this PenetrationEntity item)
        {
            return item.GetAttribute("Article Number");
        }

        public static PenetrationAttributeEntity GetBatchNumber(this PenetrationEntity item)
        {
            return item.GetAttribute("Batch Number");
        }

        public static PenetrationAttributeEntity GetSerialNumber(this PenetrationEntity item)
        {
            return item.GetAttribute("Serial Number");
        }

        /// <summary>
        /// A null PenetrationAttributes list gives null rather than throwing; with duplicate names
        /// the first wins.
        /// </summary>
        public static PenetrationAttributeEntity GetAttribute(this PenetrationEntity item, string attributeName)
        {
            return item.PenetrationAttributes?.FirstOrDefault(x => x.Name == attributeName);
        }

        public static PenetrationAttributeEntity GetAttribute(this List<PenetrationAttributeEntity> attributes, string attributeName)
        {
            return attributes?.FirstOrDefault(x => x.Name == attributeName);
        }

        /// <summary>
        /// Matches either the stored name or its translated form, so a lookup still succeeds when
        /// the attribute was saved under the localized label.
        /// </summary>
        public static PenetrationAttributeEntity GetAttribute(this List<PenetrationAttributeEntity> attributes, string attributeName, string translatedAttributeName)
        {
            return attributes?.FirstOrDefault(x => x.Name == attributeName || x.Name == translatedAttributeName);
        }

        /// <summary>
        /// A null list returns null, because GetAttribute is an extension whose ?. handles it.
        /// </summary>
        public static PenetrationAttributeEntity GetArticleNumber(this List<PenetrationAttributeEntity> attributes)
        {
            return attributes.GetAttribute("Article Number");
        }

        public static PenetrationAttributeEntity GetBatchNumber(this List<PenetrationAttributeEntity> attributes)
        {
            return attributes.GetAttribute("Batch Number");
        }

        public static PenetrationAttributeEntity GetSerialNumber(this List<PenetrationAttributeEntity> attributes)
        {
            return attributes.GetAttribute("Serial Number");
        }

        /// <summary>
        /// Any id outside 1 to 3, including 0 or negatives, falls through to CustomType; for
        /// example, category 7 gives CustomType and 2 gives Joint.
        /// </summary>
        public static ItemType CategoryToType(long category)
        {
            switch (category)
            {
                case 1:
                    return ItemType.Penetration;

                case 2:
                    return ItemType.Joint;

                case 3:
                    return ItemType.Anchor;
            }

            return ItemType.CustomType;
        }
    }
}
