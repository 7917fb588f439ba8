// Stand-in for ABP's Volo.Abp.Ddd.Domain package, which is not served here: the module class, the
// entity base classes, DomainService and IRepository, with only the members this project calls.
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Guids;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Domain
{
    /// <summary>
    /// Lets ABP's conventions register the services of this assembly.
    /// </summary>
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public virtual TKey Id { get; protected set; }

        protected Entity()
        {
        }

        protected Entity(TKey id)
        {
            Id = id;
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    public abstract class FullAuditedAggregateRoot<TKey> : Entity<TKey>
    {
        protected FullAuditedAggregateRoot()
        {
        }

        protected FullAuditedAggregateRoot(TKey id)
            : base(id)
        {
        }
    }
}

namespace Volo.Abp.Domain.Services
{
    /// <summary>
    /// There is no property injection without Autofac, so the Guid generator is a plain instance
    /// and the current tenant reads the ambient value that ICurrentTenant.Change sets.
    /// </summary>
    public abstract class DomainService : ITransientDependency
    {
        protected IGuidGenerator GuidGenerator { get; } = SimpleGuidGenerator.Instance;

        protected ICurrentTenant CurrentTenant { get; } = new CurrentTenant();
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
        where TEntity : class
    {
        Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);

        Task<TEntity> InsertAsync(TEntity entity);
    }
}
