/*
 * Pairs an entity value with a flag telling whether it was destroyed, and has no behaviour of its
 * own.
 */
namespace MvvmCrossLib.ViewModelResults
{
    public class DestructionResult<TEntity>
    {
        public TEntity Entity { get; set; }
        public bool Destroyed { get; set; }
    }
}
