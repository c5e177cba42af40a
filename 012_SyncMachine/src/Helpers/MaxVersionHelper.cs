/*
 * Finds the highest entity version in a download container by scanning each of its typed beans.
 * Each bean contributes the largest Version found among its created, updated and deleted entities.
 * The public method folds those per-bean results into one number, never below zero.
 */
using System;
using System.Linq;
using Models;

namespace SyncMachine.Helpers
{
    public class MaxVersionHelper : Interfaces.IMaxVersionHelper
    {
        /// <summary>
        /// The nested Math.Max chain covers all seventeen beans; a new bean type needs one more
        /// nesting level. Example: the project bean peaks at 12, the image bean at 40, and all
        /// others are empty or null, so the result is 40. The outer Math.Max with 0 keeps the
        /// result non-negative even though versions are longs.
        /// </summary>
        public long GetMaxVersion(BeansContainer beansContainer)
        {
            return Math.Max(
                0,
                    Math.Max(
                        this.GetMaxVersion(beansContainer.ProjectBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.SubProjectBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.AttachmentBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.ProjectHierarchyBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.HierarchyValueBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.ProductBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.ProductApprovalBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.ItemStdAttributeBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.AttributeValueBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.ConditionalAttributeBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.ConditionalValueBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.PenetrationItemBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.AdditionalProductBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.ItemAttributeBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.ImageBean),
                        Math.Max(
                        this.GetMaxVersion(beansContainer.AssignmentBean),
                        this.GetMaxVersion(beansContainer.FloorPlanAssignmentBean))))))))))))))))));
        }

        /// <summary>
        /// A null bean, or null or empty lists, add nothing. Because the running value starts at 0,
        /// negative versions never win. Example: Created holds versions 3 and 7, Updated holds 5,
        /// and Deleted is null, so the result is 7.
        /// </summary>
        private long GetMaxVersion<T>(Bean<T> bean)
            where T : VersionedEntity
        {
            var version = (long)0;
            if (bean == null)
            {
                return version;
            }

            // The Any() check is required because Enumerable.Max on an empty sequence throws
            // InvalidOperationException.
            if (bean.Updated != null && bean.Updated.Any())
            {
                version = Math.Max(version, bean.Updated.Max(i => i.Version));
            }

            if (bean.Created != null && bean.Created.Any())
            {
                version = Math.Max(version, bean.Created.Max(i => i.Version));
            }

            if (bean.Deleted != null && bean.Deleted.Any())
            {
                version = Math.Max(version, bean.Deleted.Max(i => i.Version));
            }

            return version;
        }
    }
}
