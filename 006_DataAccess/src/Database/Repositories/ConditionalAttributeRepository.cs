/*
 * Deletes the conditional attributes and attribute values that belong to one project, optionally
 * narrowed to one category, through raw SQL on the shared asynchronous connection. Both kinds of
 * row are found by joining up to PenetrationStandardAttributesEntity, which holds the ProjectId
 * and CategoryId. The value queries reach that table through ConditionalAttributeEntity, so values
 * must be removed before their attributes, or the join no longer finds them.
 */
using System.Threading.Tasks;
using DataAccess.Interfaces;
using Models;

namespace DataAccess.Database.Repositories
{
    public class ConditionalAttributeRepository : Repository<ConditionalAttributeEntity>, IConditionalAttributeRepository
    {
        #region Queries
        /// <summary>
        /// Ids are bound as strings. Against integer columns, SQLite converts the text by numeric
        /// affinity, so '42' compares equal to 42.
        /// </summary>
        const string DeleteConditionalValuesByCategoryAndProjectQuery = "DELETE FROM ConditionalAttributeValueEntity WHERE \"ConditionalAttributeValueEntity\".\"Id\" IN (SELECT \"Value\".\"Id\" FROM ConditionalAttributeValueEntity AS \"Value\" INNER JOIN \"ConditionalAttributeEntity\" AS \"Attribute\" ON \"Value\".\"ConditionalAttributeId\" = \"Attribute\".\"Id\" INNER JOIN \"PenetrationStandardAttributesEntity\" AS \"STD\" ON \"STD\".\"Id\" = \"Attribute\".\"PenetrationStandardAttributeId\" WHERE (\"STD\".\"ProjectId\" == ?) AND (\"STD\".\"CategoryId\" == ?))";
        const string DeleteConditionalValuesByProjectQuery = "DELETE FROM ConditionalAttributeValueEntity WHERE \"ConditionalAttributeValueEntity\".\"Id\" IN (SELECT \"Value\".\"Id\" FROM ConditionalAttributeValueEntity AS \"Value\" INNER JOIN \"ConditionalAttributeEntity\" AS \"Attribute\" ON \"Value\".\"ConditionalAttributeId\" = \"Attribute\".\"Id\" INNER JOIN \"PenetrationStandardAttributesEntity\" AS \"STD\" ON \"STD\".\"Id\" = \"Attribute\".\"PenetrationStandardAttributeId\" WHERE (\"STD\".\"ProjectId\" == ?))";
        const string DeleteConditionalAttrByCategoryAndProjectQuery = "DELETE FROM ConditionalAttributeEntity WHERE \"ConditionalAttributeEntity\".\"Id\" IN (SELECT \"Attribute\".\"Id\" FROM ConditionalAttributeEntity AS \"Attribute\" INNER JOIN \"PenetrationStandardAttributesEntity\" AS \"STD\" ON \"STD\".\"Id\" = \"Attribute\".\"PenetrationStandardAttributeId\" WHERE (\"STD\".\"ProjectId\" == ?) AND (\"STD\".\"CategoryId\" == ?))";
        const string DeleteConditionalAttrByProjectQuery = "DELETE FROM ConditionalAttributeEntity WHERE \"ConditionalAttributeEntity\".\"Id\" IN (SELECT \"Attribute\".\"Id\" FROM ConditionalAttributeEntity AS \"Attribute\" INNER JOIN \"PenetrationStandardAttributesEntity\" AS \"STD\" ON \"STD\".\"Id\" = \"Attribute\".\"PenetrationStandardAttributeId\" WHERE (\"STD\".\"ProjectId\" == ?))";
        #endregion

        public ConditionalAttributeRepository(IContextProvider contextProvider) : base(contextProvider) { }

        /// <summary>
        /// Any categoryId of zero or below, including the default, selects the project-wide query.
        /// For example, (7) removes every category of project 7, while (7, 3) removes only category
        /// 3.
        /// </summary>
        public Task RemoveConditionalAttributes(long projectId, long categoryId = 0)
        {
            if (categoryId > 0)
                return contextProvider.AsyncContext.ExecuteAsync(DeleteConditionalAttrByCategoryAndProjectQuery, projectId.ToString(), categoryId.ToString());
            else
                return contextProvider.AsyncContext.ExecuteAsync(DeleteConditionalAttrByProjectQuery, projectId.ToString());
        }

        /// <summary>
        /// Uses the same category rule as RemoveConditionalAttributes. Call this first, because its
        /// subquery joins through the attribute rows that the other method deletes.
        /// </summary>
        public Task RemoveConditionalAttributesValues(long projectId, long categoryId = 0)
        {
            if (categoryId > 0)
                return contextProvider.AsyncContext.ExecuteAsync(DeleteConditionalValuesByCategoryAndProjectQuery, projectId.ToString(), categoryId.ToString());
            else
                return contextProvider.AsyncContext.ExecuteAsync(DeleteConditionalValuesByProjectQuery, projectId.ToString());
        }
    }
}
