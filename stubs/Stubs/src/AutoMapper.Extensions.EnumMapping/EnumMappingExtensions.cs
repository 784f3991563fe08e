// Stand-in for AutoMapper.Extensions.EnumMapping (package not served): ConvertUsingEnumMapping.
using System;

namespace AutoMapper.Extensions.EnumMapping
{
    public static class EnumMappingExtensions
    {
        public static void ConvertUsingEnumMapping<TSource, TDestination>(
            this IMappingExpression<TSource, TDestination> mappingExpression,
            Action<EnumMappingExpression<TSource, TDestination>> options)
            where TSource : struct, Enum
            where TDestination : struct, Enum
        {
            var expression = new EnumMappingExpression<TSource, TDestination>();
            options(expression);
            var values = expression.Values;
            // An unpaired source value throws here when mapped, where the library's default would
            // pair it by value.
            mappingExpression.ConvertUsing((source, _) => values.TryGetValue(source, out var destination)
                ? destination
                : throw new AutoMapperMappingException($"No mapping for {typeof(TSource).Name}.{source}"));
        }
    }
}
