/*
 * Opens the app's local SQLite database twice over the same file path, once through a synchronous
 * sqlite-net connection and once through an asynchronous one. Every entity table is made to exist
 * before either connection is handed out. Repositories share these two connections through the
 * provider, which is registered as a lazy singleton, so table creation runs once, on first
 * resolve. RefreshTables empties the same set of tables through the synchronous connection and
 * leaves their schema in place.
 */
using CrossCutting.Interfaces;
using DataAccess.Interfaces;
using Models;
using Models.Audit;
using Models.Synchronization.Commands;
using Models.Transactions;
using SQLite;

namespace DataAccess.Database
{
    public class ContextProvider : IContextProvider
    {
        private readonly ILocalStorageHelper localStorageHelper;
        
        public ContextProvider(ILocalStorageHelper localStorageHelper)
        {
            this.localStorageHelper = localStorageHelper;
            // The second argument stores DateTime values as ticks. Tracer only receives SQL text
            // when Trace is switched to true, and it then writes that text to the debug output.
            Context = new SQLiteConnection(this.localStorageHelper.DatabasePath, true)
            {
                Trace = false,
                Tracer = s => System.Diagnostics.Debug.WriteLine(s)
            };
            // CreateTable(s) issues CREATE TABLE IF NOT EXISTS and adds any missing columns, so
            // existing rows survive a restart. The generic overload takes at most five types,
            // which is why the tables are created in batches.
            Context.CreateTables<
                ProjectEntity,
                FloorPlanEntity,
                HierarchyEntity,
                HierarchyValueEntity,
                ProductsEntity>();
            Context.CreateTables<
                ProductApprovalEntity,
                PenetrationStandardAttributesEntity,
                AttributeValueEntity,
                ConditionalAttributeEntity,
                ConditionalAttributeValueEntity>();
            Context.CreateTables<
                PenetrationEntity,
                PenetrationProductEntity,
                PenetrationAttributeEntity,
                PenetrationImageEntity,
                SubProjectEntity>();
            
            Context.CreateTables<
                TransactionEntity,
                SyncCommandEntity,
                ProjectDetailsEntity>();

            Context.CreateTables<
                AuditHierarchyEntity,
                AuditPenetrationEntity>();

            Context.CreateTable<FloorPlanAssignmentEntity>();

            Context.CreateTable<FloorPlanMetaDataEntity>();

            //Async context initialization
            AsyncContext = new SQLiteAsyncConnection(this.localStorageHelper.DatabasePath, true)
            {
                Trace = false,
                Tracer = s => System.Diagnostics.Debug.WriteLine(s)
            };
        }

        public SQLiteConnection Context { get; }
        public SQLiteAsyncConnection AsyncContext { get; }

        /// <summary>
        /// Per-statement cap on bound parameters offered to callers, kept below SQLite's default
        /// maximum of 999 '?' placeholders.
        /// </summary>
        public int VariablesLimit => 900;

        /// <summary>
        /// Lists the same entity types as the constructor. A table added there needs a DeleteAll
        /// here too, or its rows outlive the refresh.
        /// </summary>
        public void RefreshTables()
        {
            Context.DeleteAll<ProjectEntity>();
            Context.DeleteAll<FloorPlanEntity>();
            Context.DeleteAll<HierarchyEntity>();
            Context.DeleteAll<HierarchyValueEntity>();
            Context.DeleteAll<ProductsEntity>();
            
            Context.DeleteAll<ProductApprovalEntity>();
            Context.DeleteAll<PenetrationStandardAttributesEntity>();
            Context.DeleteAll<AttributeValueEntity>();
            Context.DeleteAll<ConditionalAttributeEntity>();
            Context.DeleteAll<ConditionalAttributeValueEntity>();
            
            Context.DeleteAll<PenetrationEntity>();
            Context.DeleteAll<PenetrationProductEntity>();
            Context.DeleteAll<PenetrationAttributeEntity>();
            Context.DeleteAll<PenetrationImageEntity>();
            Context.DeleteAll<SubProjectEntity>();

            Context.DeleteAll<TransactionEntity>();
            Context.DeleteAll<SyncCommandEntity>();
            Context.DeleteAll<ProjectDetailsEntity>();

            Context.DeleteAll<AuditHierarchyEntity>();
            Context.DeleteAll<AuditPenetrationEntity>();

            Context.DeleteAll<FloorPlanAssignmentEntity>();

            Context.DeleteAll<FloorPlanMetaDataEntity>();
        }
    }
}
