using System.Collections.ObjectModel;

namespace SBDataMap
{
    /// <summary>
    /// The parameters of one device table, or of one cell, in the order they were loaded.
    /// </summary>
    class ParameterCollection : Collection<Parameter>
    {
    }
}
