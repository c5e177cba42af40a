/*
 * Reads a project's floor plans from the local database, marks each one as assigned or not to a
 * given hierarchy value, and attaches each plan's metadata row. GetAllWithAssignmentsAsync runs
 * two queries one after the other on the same asynchronous connection. The ids returned by the
 * first query set both the size and the values of the IN list in the second query, so the metadata
 * query can only be built once the plan list has arrived. AnyAsync passes a project filter to the
 * inherited predicate overload.
 */
using DataAccess.Interfaces;
using Models;
using Models.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    /// <summary>
    /// Floor plan database repository
    /// </summary>
    public class FloorPlanRepository : Repository<FloorPlanEntity>, IFloorPlanRepository
    {
        /// <summary>
        /// The get floor plans by project identifier and assignment query
        /// </summary>
        private const string GetFloorPlansByProjectIdAndAssignmentQuery = @"SELECT 
                                                    floorplan.Id,
                                                    floorplan.FileName,
                                                    floorplan.Location,
                                                    floorplan.Height,
                                                    floorplan.Width,
                                                    floorplan.Rotation,
                                                    floorplan.LowerLeftX, 
                                                    floorplan.LowerLeftY,
                                                    floorplan.Path,
                                                    floorplan.ProjectId,
                                                    floorplan.Width,
                                                    floorplan.Height,
                                                    floorplan.Rotation,
                                                    floorplan.LowerLeftX,
                                                    floorplan.LowerLeftY,
                                                    floorplan.ProjectId,													
                                                        (
                                                        SELECT 
                                                        CASE WHEN COUNT( floorplanAssigment.Id ) >= 1 THEN 
                                                             CAST( 1 as BIT ) 
                                                        ELSE 
                                                              CAST( 0 as BIT )  
                                                        END
                                                        FROM FloorPlanAssignmentEntity floorplanAssigment
                                                        WHERE floorplanAssigment.FloorPlanId=floorplan.Id And floorplanAssigment.HierarchyValueId=?
                                                        ) AS 'IsAssigned'                                                      
                                                      FROM FloorPlanEntity as floorplan                                                     
                                                      WHERE floorplan.ProjectId=?";

        /// <summary>
        /// The get floor plan metadata query
        /// </summary>
        private const string GetFloorPlanMetadataQuery = @"SELECT  metadata.MinZoom,
                                                                   metadata.MaxZoom,
                                                                   metadata.MinX,
                                                                   metadata.MinY,
                                                                   metadata.MaxX,
                                                                   metadata.MaxY,
                                                                   metadata.Format,
													               metadata.FloorPlanId                                                                                                      
                                                      FROM FloorPlanMetadataEntity as metadata                                                     
                                                      WHERE metadata.FloorPlanId in ({0})";

        /// <summary>
        /// Initializes a new instance of the <see cref="FloorPlanRepository"/> class.
        /// </summary>
        /// <param name="contextProvider">The context provider.</param>
        public FloorPlanRepository(IContextProvider contextProvider)
            : base(contextProvider)
        { }
        /// <summary>
        /// Calls when floor plan exist in loacal data base ASYNC.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <returns>Task, which returns bool value.</returns>
        public Task<bool> AnyAsync(long projectId)
        {
            // Passes a predicate to the base overload; the result is true when at least one floor
            // plan row has this ProjectId.
            return AnyAsync(x => x.ProjectId == projectId);
        }

        /// <summary>
        /// Gets all with assignees ASYNC.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <returns>Task that contains floor plans with there assignees.</returns>
        public async Task<List<FloorPlanInfo>> GetAllWithAssignmentsAsync(long projectId, long? hierarchyId)
        {
            // Both queries below run on this one asynchronous connection, in sequence.
            var connection = contextProvider.AsyncContext;

            // Positional parameters bind in the order they appear in the text. The first ? is
            // inside the IsAssigned subquery, so hierarchyId must come before projectId.
            // IsAssigned is 1 when at least one assignment row links the plan to hierarchyId, and
            // 0 otherwise. If hierarchyId is null, the SQL equality matches no rows, so every plan
            // comes back unassigned.
            var floorPlanInfoList = await connection.QueryAsync<FloorPlanInfo>(
                GetFloorPlansByProjectIdAndAssignmentQuery,
                new object[] { hierarchyId, projectId }
                ).ConfigureAwait(false);

            // The ids are boxed to object because they are passed as the parameter array of the
            // next query. This Select is lazy and is enumerated twice below, by Count and by
            // ToArray, over the same materialized list, so both see the same ids in the same
            // order.
            var floorPlanIds = floorPlanInfoList.Select(x => (object)x.Id);
            // Builds one placeholder per plan; for example, three plans give "?, ?, ?". This keeps
            // the number of IN slots equal to the number of bound ids.
            string floorPlanMetadataIds = string.Join(", ", Enumerable.Repeat("?", floorPlanIds.Count()));

            // Only placeholders are formatted into the SQL text; the id values are still sent as
            // bound parameters.
            var getFloorPlanMetadataQuery = string.Format(GetFloorPlanMetadataQuery, floorPlanMetadataIds);

            // Fetches the metadata for every listed plan in a single round trip, instead of one
            // query per plan.
            var floorPlansMetaData = await connection.QueryAsync<FloorPlanMetadata>(
              getFloorPlanMetadataQuery,
              floorPlanIds.ToArray()
              ).ConfigureAwait(false);


            // The matching happens in memory, and each plan scans the whole metadata list, so the
            // cost grows with plans times metadata rows.
            foreach (var floorPlanInfo in floorPlanInfoList)
            {
                // If a plan has several metadata rows, the first one found is used; a plan with no
                // metadata row is left with null.
                floorPlanInfo.FloorPlanMetadata = floorPlansMetaData.FirstOrDefault(x => x.FloorPlanId == floorPlanInfo.Id);
            }

            // Returns the same objects produced by the first query, now filled in place with their
            // metadata.
            return floorPlanInfoList;
        }
    }
}
