/*
 * Declares asynchronous removal of conditional attribute entities, either as a given list or by
 * project id and a category id that defaults to zero.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Models;

namespace DataAccess.Database.Repositories
{
    public interface IConditionalAttributeRepository
    {
        Task RemoveRangeAsync(List<ConditionalAttributeEntity> entities);

        Task RemoveConditionalAttributes(long projectId, long categoryId = 0);

        Task RemoveConditionalAttributesValues(long projectId, long categoryId = 0);
    }
}
