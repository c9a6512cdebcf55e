// Stand-in for the MarcelloDB package: the base of a collection's index definition.
namespace MarcelloDB.Index
{
    /// <summary>
    /// Callers only name it as a type constraint; the stand-in finds objects by scanning, so a
    /// definition adds no indexes.
    /// </summary>
    public abstract class IndexDefinition<T>
    {
    }
}
