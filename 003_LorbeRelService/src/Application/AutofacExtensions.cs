using System;
using Autofac;
using Autofac.Builder;
using Autofac.Core;

namespace LorbeRel.Service.Application  
{
    public static class AutofacExtensions
    {
        /// <summary>
        /// Registered components can accept arguments of specific names by resolving them using component if type TParameterType
        /// </summary>
        /// <param name="registration"></param>
        /// <param name="parameterName">Name of the constructor argument</param>
        /// <param name="namedServiceType">Type of the named service registration</param>
        /// <param name="namedService">Name of the named service registration to be resolved</param>
        public static IRegistrationBuilder<TLimit, TReflectionActivatorData, TStyle>
            WithResolvedParameter<TLimit, TReflectionActivatorData, TStyle>(
                this IRegistrationBuilder<TLimit, TReflectionActivatorData, TStyle> registration,
                string parameterName, Type namedServiceType, string namedService)
            where TReflectionActivatorData : ReflectionActivatorData
        {
            // Matches on the constructor parameter name only. The named service is resolved from
            // the context on each activation, so that service's own lifetime decides whether
            // instances are shared.
            return registration.WithParameter(new ResolvedParameter(
                    (pi, ctx) => pi.Name == parameterName,
                    (pi, ctx) => ctx.ResolveNamed(namedService, namedServiceType)));
        }

        /// <summary>
        /// Registered components can accept arguments by by certain type, if that type is assignable from the
        /// argument type, TParameterType resolved using component instance
        /// </summary>
        /// <param name="registration"></param>
        /// <param name="instance">Instance to be resolved during dependency injection</param>
        public static IRegistrationBuilder<TLimit, TReflectionActivatorData, TStyle>
            WithResolvedParameterInstance<TLimit, TReflectionActivatorData, TStyle, TParameterType>(
                this IRegistrationBuilder<TLimit, TReflectionActivatorData, TStyle> registration,
                TParameterType instance)
            where TReflectionActivatorData : ReflectionActivatorData
        {
            // Matches every parameter whose type is assignable from TParameterType, including its
            // base types, its interfaces and object. Each such parameter receives this same
            // instance.
            return registration.WithParameter(new ResolvedParameter(
                (pi, ctx) => pi.ParameterType.IsAssignableFrom(typeof(TParameterType)),
                (pi, ctx) => instance));
        }
    }
}
