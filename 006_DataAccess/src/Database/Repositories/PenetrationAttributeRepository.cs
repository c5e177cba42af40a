/*
 * Runs raw SQL against stored penetration attributes. It offers a uniqueness check on batch,
 * article and serial numbers within a project category, and bulk deletes scoped by project and,
 * optionally, by category. Both filter through the joined standard-attributes row, because the
 * project and category columns live there rather than on the attribute.
 */
using DataAccess.Interfaces;
using Models;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    /// <summary>
    /// Repository [PenetrationAttributes].
    /// </summary>
    public class PenetrationAttributeRepository :
        Repository<PenetrationAttributeEntity>,
        IPenetrationAttributeRepository
    {
        /// <summary>
        /// Delete all values for specified project and category
        /// </summary>
        private const string DeleteByProjectAndCategoryQuery = "DELETE FROM PenetrationAttributeEntity WHERE \"PenetrationAttributeEntity\".\"Id\" IN (SELECT \"Attribute\".\"Id\" FROM PenetrationAttributeEntity AS \"Attribute\" INNER JOIN \"PenetrationStandardAttributesEntity\" AS \"STD\" ON \"STD\".\"Id\" = \"Attribute\".\"PenetrationStandardAttributesEntityId\" WHERE (\"STD\".\"ProjectId\" == ?) AND (\"STD\".\"CategoryId\" == ?))";

        /// <summary>
        /// Delete all values for specified project
        /// </summary>
        private const string DeleteByProjectQuery = "DELETE FROM PenetrationAttributeEntity WHERE \"PenetrationAttributeEntity\".\"Id\" IN (SELECT \"Attribute\".\"Id\" FROM PenetrationAttributeEntity AS \"Attribute\" INNER JOIN \"PenetrationStandardAttributesEntity\" AS \"STD\" ON \"STD\".\"Id\" = \"Attribute\".\"PenetrationStandardAttributesEntityId\" WHERE (\"STD\".\"ProjectId\" == ?))";

        /// <summary>
        /// The get attributes for DMC query
        /// '0' means that combination is not unique, '1' - combination is unique 
        /// </summary>
        private const string GetAttributesForDmcQuery = @"
                    SELECT CASE WHEN (
                        SELECT COUNT(*) FROM PenetrationAttributeEntity AS 'Attribute'
                                    INNER JOIN PenetrationStandardAttributesEntity AS STD ON STD.Id = Attribute.PenetrationStandardAttributesEntityId
                                    WHERE (STD.ProjectId == ?)
                                            AND (STD.CategoryId == ?)
                                            AND (Attribute.PenetrationId != ?)
                                            AND ((Attribute.Name==? AND Attribute.SelectedValue == ?)
                                                 OR (Attribute.Name == ? AND Attribute.SelectedValue == ?)
                                                 OR (Attribute.Name==? AND Attribute.SelectedValue == ?))
                                    GROUP BY Attribute.PenetrationId
                                    HAVING COUNT(*) >= 3)												 
                    THEN 0 
                    ELSE 1 
                    END";

        /// <summary>
        /// Public Constructor.
        /// </summary>
        /// <param name="contextProvider">See <see cref="IContextProvider"/> interface implementation.</param>
        public PenetrationAttributeRepository(IContextProvider contextProvider)
            : base(contextProvider)
        {
        }

        /// <summary>
        /// Returns true when no other penetration in the same project and category already has all
        /// three values. The inner query groups the matching attribute rows by penetration and
        /// keeps groups with at least three rows. If any group remains, CASE sees a non-zero count
        /// and yields 0; otherwise the subquery returns NULL and the ELSE branch yields 1. For
        /// example, another penetration holding Batch Number B1, Article Number A1 and Serial
        /// Number S1 forms a group of 3, so the result is false.
        /// </summary>
        public Task<bool> IsUniqueDmc(long projectId, long categoryId, long? penetrationId, string batch, string article, string serial)
        {
            // The order must match the placeholders: project, category, the penetration to
            // exclude, then the three name/value pairs. Every value is sent as text.
            object[] queryParameters = new string[] { projectId.ToString(), categoryId.ToString(), penetrationId.ToString(), "Batch Number", batch, "Article Number", article, "Serial Number", serial };
            // The scalar 0 or 1 is read as false or true.
            return contextProvider.AsyncContext.ExecuteScalarAsync<bool>(GetAttributesForDmcQuery, queryParameters);
        }

        /// <summary>
        /// With a categoryId, removes only the attributes whose standard-attributes row belongs to
        /// that category; without one, removes every attribute in the project.
        /// </summary>
        public Task Remove(long projectId, long? categoryId = default)
        {
            if (categoryId != null)
            {
                return contextProvider.AsyncContext.ExecuteAsync(DeleteByProjectAndCategoryQuery, projectId.ToString(), categoryId.ToString());
            }

            return contextProvider.AsyncContext.ExecuteAsync(DeleteByProjectQuery, projectId.ToString());
        }
    }
}
