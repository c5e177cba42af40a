/*
 * Reads penetration records from the SQLite store through the context provider's shared async
 * connection. List queries are raw SQL built from the constant fragments below with positional ?
 * parameters: a SELECT body, the sub-project join, a WHERE clause and then AND conditions. The
 * fragments must be appended in that order, with parameters added in the same order as their
 * placeholders. GetPenetrationFullById loads one penetration, then links its standard attributes,
 * conditional attributes and values in memory from a few bulk table reads. Single penetrations are
 * found either by database Id or by local unique id through BuildConditionForPenetration.
 */
using CrossCutting.Extensions;
using DataAccess.Interfaces;
using Models;
using Models.Helpers;
using Models.Service;
using SQLite;
using SQLiteNetExtensionsAsync.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    /// <summary>
    /// Adds penetration-specific queries to the generic Repository; contextProvider and GetAllAsync
    /// come from that base class.
    /// </summary>
    public class PenetrationRepository : Repository<PenetrationEntity>, IPenetrationRepository
    {
        /// <summary>
        /// Reads Date and Installer as correlated subqueries over the attribute table, looked up by
        /// attribute name. The product LEFT JOIN keeps penetrations without a product, whose
        /// ProductName is then null. The select list uses the subProj alias, so
        /// JoinPenetrationWithSubProjectPattern must be appended right after this body.
        /// </summary>
        private const string GetPenetrationInfoListSQLRequestBody = "SELECT penet.Id, penet.CategoryId, penet.ProjectId, penet.LocalUniqueId, penet.PenetrationLabel, penet.ProductName AS CustomProductName, penet.SyncStatus, product.Name AS ProductName, subProj.CategoryColor AS Color, " +
                                                            "(SELECT attr.SelectedValue FROM PenetrationAttributeEntity attr WHERE attr.Name=='Date' and attr.PenetrationId==penet.Id ) as Date, " +
                                                            "(SELECT attr1.SelectedValue FROM PenetrationAttributeEntity attr1 WHERE attr1.Name=='Installer' and attr1.PenetrationId==penet.Id) as Installer " +
                                                            "FROM PenetrationEntity penet LEFT JOIN ProductsEntity product ON penet.ProductId==product.Id ";
        /// <summary>
        /// The {0} slot takes a comma-separated run of ? placeholders, one per category id. The
        /// three later ? all receive the same hierarchy id, so a penetration matches when that id
        /// sits on any of its three hierarchy levels.
        /// </summary>
        private const string GetPenetrationInfoListSQLRequestConditionForHierarchyPattern = "AND penet.CategoryId IN ({0}) AND (penet.HierarchyLevelOneId = ? or penet.HierarchyLevelTwoId = ? or penet.HierarchyLevelThreeId = ?)";
        /// <summary>
        /// Same category filter, without the hierarchy restriction.
        /// </summary>
        private const string GetPenetrationInfoListSQLRequestConditionPattern = "AND penet.CategoryId IN ({0})";
        /// <summary>
        /// Opens the WHERE clause that the AND fragments extend, so it has to be appended before
        /// them.
        /// </summary>
        private const string ProjectConditionPattern = "WHERE penet.ProjectId = ? ";
        /// <summary>
        /// Declares '!' as the LIKE escape character for the pattern passed in as the third
        /// parameter.
        /// </summary>
        private const string GetAllPenetrationLabelWhichContainsPattern = "SELECT penet.PenetrationLabel FROM PenetrationEntity penet WHERE penet.ProjectId = ? AND penet.CategoryId = ? AND penet.PenetrationLabel LIKE ? escape '!'";
        /// <summary>
        /// {0} receives one ? per label being tested.
        /// </summary>
        private const string GetConflictPenetrationsPattern = "SELECT penet.PenetrationLabel FROM PenetrationEntity penet WHERE penet.ProjectId = ? AND penet.CategoryId = ? AND penet.PenetrationLabel IN ({0})";
        /// <summary>
        /// Matches attribute rows of the project against three name/value pairs, then groups by
        /// penetration and keeps only groups with at least three matching rows. One or two matching
        /// pairs are therefore not enough. Only the label and the project name are returned.
        /// </summary>
        private const string GetPenetrationByDmcPattern = "SELECT Penetration.PenetrationLabel, Project.ProjectName FROM PenetrationEntity Penetration " +
                                                                 "INNER JOIN PenetrationAttributeEntity AS Attribute ON Attribute.PenetrationId = Penetration.Id " +
                                                                 "INNER JOIN ProjectEntity AS Project ON Project.Id = Attribute.ProjectId " +
                                                                 "WHERE Attribute.ProjectId == ? AND Attribute.CategoryId == 3 AND ((Attribute.Name==? AND Attribute.SelectedValue == ?) OR (Attribute.Name == ? AND Attribute.SelectedValue == ?) OR (Attribute.Name==? AND Attribute.SelectedValue == ?)) " +
                                                                 "GROUP BY Attribute.PenetrationId HAVING COUNT(*) >= 3";
        /// <summary>
        /// The column aliases are the Marker property names the query mapper fills. Color comes
        /// from the subProj alias, so the sub-project join must follow this text.
        /// </summary>
        private const string GetMarkersPattern = "SELECT penet.Coordinates as 'CoordinatesString',\r\n" +
                                                         "                                                    penet.PenetrationLabel as 'Title',\r\n" +
                                                         "                                                    penet.QrCode as 'QRCode',\r\n" +
                                                         "                                                    penet.CategoryId as 'CategoryId',\r\n" +
                                                         "                                                    penet.LocalUniqueId as 'LocalUniqueId',\r\n" +
                                                         "                                                    penet.Id as 'Id',\r\n" +
                                                         "                                                    penet.ProjectId as 'ProjectId',\r\n" +
                                                         "                                                    subProj.CategoryColor as 'Color'\r\n" +
                                                         "                                                    FROM PenetrationEntity penet ";
        private const string FloorPlanConditionPattern = "WHERE penet.FloorPlanEntityId=? ";
        /// <summary>
        /// The LEFT JOIN keeps penetrations that have no sub-project for their category and
        /// project; their Color is then null.
        /// </summary>
        private const string JoinPenetrationWithSubProjectPattern = " LEFT JOIN SubProjectEntity subProj ON penet.CategoryId=subProj.CategoryId AND penet.ProjectId=subProj.ProjectId ";
        /// <summary>
        /// The leading space lets this be appended directly after the category or hierarchy
        /// condition.
        /// </summary>
        private const string NotEqualPenetrationIdPattern = " AND penet.Id!=?";

        public PenetrationRepository(IContextProvider contextProvider) : base(contextProvider)
        {
        }

        /// <summary>
        /// Example: projectId 5, categories [1, 2] and hierarchyId 9 give the condition IN (?, ?)
        /// AND (... = ? or ... = ? or ... = ?) with parameters 5, 1, 2, 9, 9, 9.
        /// </summary>
        public Task<List<PenetrationInfo>> GetPenetrationInfoList(long projectId, List<long> categoriesIds, long? hierarchyId)
        {
            var sqlRequestSB = new System.Text.StringBuilder();
            sqlRequestSB.Append(GetPenetrationInfoListSQLRequestBody);
            sqlRequestSB.Append(JoinPenetrationWithSubProjectPattern);
            sqlRequestSB.Append(ProjectConditionPattern);

            var pufferParameters = new List<object> { projectId };
            // Category ids follow the project id because their placeholders come after WHERE
            // penet.ProjectId = ?.
            pufferParameters.AddRange(categoriesIds.Cast<object>());
            // An empty category list produces IN (), which SQLite evaluates as false, so no rows
            // are returned.
            var questionMarks = string.Join(", ", Enumerable.Repeat("?", categoriesIds.Count));
            // Unlike GetAllMarkers, a hierarchy id of 0 here still filters on the three hierarchy
            // columns.
            if (hierarchyId.HasValue)
            {
                sqlRequestSB.Append(string.Format(GetPenetrationInfoListSQLRequestConditionForHierarchyPattern, questionMarks));
                // The hierarchy id is added three times, once for each hierarchy-level
                // placeholder.
                pufferParameters.AddRange(new List<object> { hierarchyId, hierarchyId, hierarchyId });
            }
            else
            {
                sqlRequestSB.Append(string.Format(GetPenetrationInfoListSQLRequestConditionPattern, questionMarks));
            }

            return contextProvider.AsyncContext.QueryAsync<PenetrationInfo>(sqlRequestSB.ToString(), pufferParameters.ToArray());
        }

        /// <summary>
        /// Every argument is passed as a string, the project id included, in placeholder order:
        /// project, then the batch, article and serial name/value pairs. FindWithQueryAsync yields
        /// the first row, or null when nothing matches.
        /// </summary>
        public Task<DmcValidationInfo> GetPenetrationByDmc(string article, string batch, string serial, long projectId)
        {
            var args = new string[]
            {
                projectId.ToString(), "Batch Number", batch, "Article Number", article, "Serial Number", serial
            };

            return contextProvider.AsyncContext.FindWithQueryAsync<DmcValidationInfo>(GetPenetrationByDmcPattern, args);
        }

        /// <summary>
        /// Same assembly as GetPenetrationInfoList, but filtered by floor plan and mapped to
        /// Marker. A given penetrationId is excluded from the result.
        /// </summary>
        public Task<List<Marker>> GetAllMarkers(long floorPlanId, long? hierarchyId, List<long> activeCategoriesIds, long? penetrationId = null)
        {
            var sqlRequestSB = new System.Text.StringBuilder();
            sqlRequestSB.Append(GetMarkersPattern);
            sqlRequestSB.Append(JoinPenetrationWithSubProjectPattern);
            sqlRequestSB.Append(FloorPlanConditionPattern);

            var pufferParameters = new List<object> { floorPlanId };
            pufferParameters.AddRange(activeCategoriesIds.Cast<object>());
            var questionMarks = string.Join(", ", Enumerable.Repeat("?", activeCategoriesIds.Count));
            // A hierarchy id of 0 is treated like no hierarchy, so only the category filter
            // applies.
            if (hierarchyId.HasValue && hierarchyId.Value != 0)
            {
                sqlRequestSB.Append(string.Format(GetPenetrationInfoListSQLRequestConditionForHierarchyPattern, questionMarks));
                pufferParameters.AddRange(new List<object> { hierarchyId, hierarchyId, hierarchyId });
            }
            else
            {
                sqlRequestSB.Append(string.Format(GetPenetrationInfoListSQLRequestConditionPattern, questionMarks));
            }

            // Appended last because its placeholder has to come after the hierarchy placeholders
            // in pufferParameters.
            if (penetrationId.HasValue)
            {
                sqlRequestSB.Append(NotEqualPenetrationIdPattern);
                pufferParameters.Add(penetrationId);
            }

            return contextProvider.AsyncContext.QueryAsync<Marker>(sqlRequestSB.ToString(), pufferParameters.ToArray());
        }

        /// <summary>
        /// Returns null when no penetration matches. Otherwise it returns the entity with its
        /// direct children and the nested standard-attribute graph filled in.
        /// </summary>
        public async Task<PenetrationEntity> GetPenetrationFullById(long id, string penetrationLocalId)
        {
            var connection = contextProvider.AsyncContext;

            Expression<Func<PenetrationEntity, bool>> condition = BuildConditionForPenetration(id, penetrationLocalId);
            var entity = await connection.Table<PenetrationEntity>()
                                         .FirstOrDefaultAsync(condition)
                                         .ConfigureAwait(false);

            if (entity == null)
            {
                return null;
            }

            // Loads the direct relations, among them PenetrationAttributes, without recursion. The
            // deeper levels are read in bulk below, one query per table rather than one per
            // attribute.
            await connection.GetChildrenAsync(entity, false)
                            .ConfigureAwait(false);

            // Holds the standard-attribute id of each attribute, or null for a null entry; these
            // ids limit the three table reads below.
            var stdIds = entity.PenetrationAttributes.Select(a => a?.PenetrationStandardAttributesEntityId).ToList();

            // reading all children objects for nested object: 
            //entity -> PenetrationAttributes -> PenetrationStandardAttributesEntity -> AttributeValues
            //                                                                       -> ConditionalAttribute -> ConditionalAttributesValues
            var stdAttributes = await connection.Table<PenetrationStandardAttributesEntity>()
                                                .Where(std => stdIds.Contains(std.Id))
                                                .ToListAsync();
            var conditionalAttributes = await connection.Table<ConditionalAttributeEntity>()
                                                        .Where(cond => stdIds.Contains(cond.PenetrationStandardAttributeId))
                                                        .ToListAsync();
            var attributeValues = await connection.Table<AttributeValueEntity>()
                                                  .Where(val => stdIds.Contains(val.PenetrationStandardAttributesEntityId))
                                                  .ToListAsync();

            // Conditional values are keyed by conditional attribute id, so this read can only run
            // after the conditional attributes are loaded.
            var conditionalIds = conditionalAttributes.Select(a => a.Id);
            var conditionalValues = await connection.Table<ConditionalAttributeValueEntity>()
                                                    .Where(val => conditionalIds.Contains(val.ConditionalAttributeId))
                                                    .ToListAsync();

            // Links the bulk results back to each attribute by standard-attribute id. Attributes
            // sharing a standard-attribute id receive the same object from stdAttributes.
            foreach (var attribute in entity.PenetrationAttributes)
            {
                attribute.PenetrationStandardAttributesEntity = stdAttributes
                                                                .FirstOrDefault(s => s.Id == attribute.PenetrationStandardAttributesEntityId);

                attribute.PenetrationStandardAttributesEntity.ConditionalAttribute = conditionalAttributes
                                                                                     .FirstOrDefault(s => s.PenetrationStandardAttributeId == attribute.PenetrationStandardAttributesEntityId);

                attribute.PenetrationStandardAttributesEntity.AttributeValues = attributeValues
                                                                                .Where(s => s.PenetrationStandardAttributesEntityId == attribute.PenetrationStandardAttributesEntityId)
                                                                                .ToList();

                // Only a standard attribute that has a conditional attribute gets conditional
                // values attached.
                if (attribute.PenetrationStandardAttributesEntity.ConditionalAttribute != null)
                {
                    attribute.PenetrationStandardAttributesEntity.ConditionalAttribute.ConditionalAttributesValues = conditionalValues
                                                                                                                      .Where(v => v.ConditionalAttributeId
                                                                                                                                  == attribute.PenetrationStandardAttributesEntity
                                                                                                                                              .ConditionalAttribute
                                                                                                                                              .Id)
                                                                                                                      .ToList();
                }
            }

            return entity;
        }

        /// <summary>
        /// A penetration counts as existing only when it is found and not marked deleted, so
        /// soft-deleted rows report false.
        /// </summary>
        public async Task<bool> IsPenetrationExist(long id, string penetrationLocalId)
        {
            var connection = contextProvider.AsyncContext;
            Expression<Func<PenetrationEntity, bool>> condition = BuildConditionForPenetration(id, penetrationLocalId);
            var result = await connection.Table<PenetrationEntity>()
                                         .FirstOrDefaultAsync(condition)
                                         .ConfigureAwait(false);

            return result != null && !result.IsDeleted;
        }

        /// <summary>
        /// Example: id -1 with local id "abc" matches on LocalUniqueId. Id -1 with a blank local
        /// id, or any id of 0 or more, matches on Id.
        /// </summary>
        private static Expression<Func<PenetrationEntity, bool>> BuildConditionForPenetration(long id, string penetrationLocalId)
        {
            Expression<Func<PenetrationEntity, bool>> condition;
            if (id < 0 && !string.IsNullOrWhiteSpace(penetrationLocalId))
            {
                condition = p => p.LocalUniqueId == penetrationLocalId;
            }
            else
            {
                condition = p => p.Id == id;
            }

            return condition;
        }

        /// <summary>
        /// A null, empty or whitespace QR code returns an empty list without querying the database.
        /// </summary>
        public Task<List<PenetrationEntity>> GetPenetrationsByQrCode(long projectId, long categoryId, string qrCode)
        {
            if (!string.IsNullOrWhiteSpace(qrCode))
            {
                return base.GetAllAsync(p => p.ProjectId == projectId && p.CategoryId == categoryId && p.QrCode == qrCode);
            }

            return Task.FromResult(new List<PenetrationEntity>());
        }

        /// <summary>
        /// Only PenetrationLabel is selected, so the returned entities carry just their labels. The
        /// label is passed through EscapeSpecialCharacters, then given the shown prefix and a
        /// trailing % wildcard.
        /// </summary>
        public Task<List<PenetrationEntity>> GePenetrationsByLabel(string penetrationLabel, long projectId, long categoryId)
        {
            return contextProvider.AsyncContext
                   .QueryAsync<PenetrationEntity>(GetAllPenetrationLabelWhichContainsPattern,
                                                  new object[] { projectId, categoryId, "(%)" + penetrationLabel.EscapeSpecialCharacters() + "%" });
        }

        /// <summary>
        /// Returns the project's penetrations in the category whose label equals any label in
        /// penetrationsList; only the label column is filled. Parameters follow placeholder order:
        /// project id, category id, then one label per ?.
        /// </summary>
        public Task<List<PenetrationEntity>> GetConflictPenetrations(List<PenetrationEntity> penetrationsList, long projectId, long categoryId)
        {
            var queryParameters = new List<object> { projectId, categoryId };
            queryParameters.AddRange(penetrationsList.Select(x => x.PenetrationLabel));
            var questionMarks = string.Join(", ", Enumerable.Repeat("?", penetrationsList.Count));
            var sql = string.Format(GetConflictPenetrationsPattern, questionMarks);

            return contextProvider.AsyncContext.QueryAsync<PenetrationEntity>(sql, queryParameters.ToArray());
        }
    }
}
