/*
 * Loads standard attributes, optionally filtered, together with their attribute values,
 * conditional attribute and conditional values. It uses one query per table and links the results
 * in memory by id. GetAllWithAttributeValuesAsync hides the base method of the same name through
 * new, so which version runs depends on the static type the caller uses.
 */
using DataAccess.Interfaces;
using Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DataAccess.Database.Repositories
{
    public class PenetrationStandartAttributeRepository : Repository<PenetrationStandardAttributesEntity>, IPenetrationStandartAttributeRepository
    {
        public PenetrationStandartAttributeRepository(IContextProvider contextProvider) : base(contextProvider)
        {
        }

        /// <summary>
        /// Example: standard attributes with ids 4 and 7 trigger one query each for conditional
        /// attributes, attribute values and conditional values, and each attribute keeps only the
        /// rows carrying its own id.
        /// </summary>
        public new async Task<List<PenetrationStandardAttributesEntity>> GetAllWithAttributeValuesAsync(Expression<Func<PenetrationStandardAttributesEntity, bool>> match = null)
        {
            var connection = contextProvider.AsyncContext;
            // match defaults to null, in which case all standard attributes are loaded.
            var stdQuery = connection.Table<PenetrationStandardAttributesEntity>();
            if (match != null)
            {
                stdQuery = stdQuery.Where(match);
            }
            var stdAttributes = await stdQuery.ToListAsync();
            // Ids of the loaded standard attributes; the child queries are limited to these.
            var stdIds = stdAttributes.Select(a => a.Id).ToList();

            var conditionalAttributes = await connection.Table<ConditionalAttributeEntity>()
                                                        .Where(cond => stdIds.Contains(cond.PenetrationStandardAttributeId))
                                                        .ToListAsync();
            var attributeValues = await connection.Table<AttributeValueEntity>()
                                                  .Where(val => stdIds.Contains(val.PenetrationStandardAttributesEntityId))
                                                  .ToListAsync();

            var conditionalIds = conditionalAttributes.Select(a => a.Id);
            var conditionalValues = await connection.Table<ConditionalAttributeValueEntity>()
                                                    .Where(val => conditionalIds.Contains(val.ConditionalAttributeId))
                                                    .ToListAsync();

            // Each attribute gets a new list of its values, empty when it has none, and as its
            // conditional attribute the first row that carries its id.
            foreach (var attribute in stdAttributes)
            {
                attribute.AttributeValues = attributeValues
                                            .Where(s => s.PenetrationStandardAttributesEntityId == attribute.Id)
                                            .ToList();

                attribute.ConditionalAttribute = conditionalAttributes
                                                 .FirstOrDefault(s => s.PenetrationStandardAttributeId == attribute.Id);

                // Without a conditional attribute, nothing more is attached to that standard
                // attribute.
                if (attribute.ConditionalAttribute != null)
                {
                    attribute.ConditionalAttribute.ConditionalAttributesValues = conditionalValues
                                                                                 .Where(v => v.ConditionalAttributeId == attribute.ConditionalAttribute.Id)
                                                                                .ToList();
                }
            }

            return stdAttributes;
        }
    }
}
