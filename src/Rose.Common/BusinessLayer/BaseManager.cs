/*
 * Keeps the context a manager was built with; it is set only once.
 */
namespace Rose.Common.BusinessLayer
{
    public class BaseManager<TContext>
    {
        public BaseManager(TContext context)
        {
            Context = context;
        }

        public TContext Context { get; private set; }
    }
}
