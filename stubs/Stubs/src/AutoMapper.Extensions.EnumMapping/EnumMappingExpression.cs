// Stand-in for AutoMapper.Extensions.EnumMapping (package not served): which enum value maps to which.
using System;
using System.Collections.Generic;

namespace AutoMapper.Extensions.EnumMapping
{
    public class EnumMappingExpression<TSource, TDestination>
        where TSource : struct, Enum
        where TDestination : struct, Enum
    {
        /// <summary>
        /// Starts empty, so unlike the library, which maps by value by default, only MapByName and
        /// MapValue pairs map.
        /// </summary>
        internal Dictionary<TSource, TDestination> Values { get; } = new Dictionary<TSource, TDestination>();

        public EnumMappingExpression<TSource, TDestination> MapByName(bool ignoreCase = false)
        {
            foreach (TSource source in Enum.GetValues(typeof(TSource)))
            {
                if (Enum.TryParse(source.ToString(), ignoreCase, out TDestination destination)
                    && Enum.IsDefined(typeof(TDestination), destination))
                {
                    Values[source] = destination;
                }
            }

            return this;
        }

        public EnumMappingExpression<TSource, TDestination> MapValue(TSource source, TDestination destination)
        {
            Values[source] = destination;
            return this;
        }
    }
}
