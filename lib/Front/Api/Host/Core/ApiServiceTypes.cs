using System;
using System.Collections.Generic;

namespace Brarovo.Front.Api.Host.Core
{
    /// <summary>
    /// The services plugins may ask the API for.
    /// </summary>
    public sealed class ApiServiceTypes
    {
        private readonly HashSet<Type> types;

        public ApiServiceTypes(IEnumerable<Type> types)
        {
            this.types = new HashSet<Type>(types);
        }

        public bool Contains(Type type)
        {
            return types.Contains(type);
        }
    }
}
