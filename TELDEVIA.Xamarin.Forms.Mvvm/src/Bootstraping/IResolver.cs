using System;
using System.Collections.Generic;

namespace TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping
{
    /// <summary>
    /// The dependency container the framework builds view models and pages from.
    /// </summary>
    public interface IResolver
    {
        T Resolve<T>() where T : class;

        IEnumerable<T> ResolveAll<T>() where T : class;

        object Resolve(Type type);
    }
}
