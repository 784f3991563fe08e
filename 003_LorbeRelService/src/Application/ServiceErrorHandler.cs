/*
 * Acts as a WCF error handler that installs itself on a service host. ApplyDispatchBehavior adds
 * it to each channel dispatcher. After that, WCF calls ProvideFault to turn an exception into a
 * reply and HandleError to process it. The listed communication, timeout, config-validation and
 * disposal errors are dropped quietly, and any other error is logged and sent to crash reporting.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Logging;
using Liberation.Vpn.VPN;

namespace LorbeRel.Service.Application
{
    public class ServiceErrorHandler : IErrorHandler, IServiceBehavior
    {
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();
        private readonly ICrashReporting _crashReporting;

        public ServiceErrorHandler(ICrashReporting crashReporting)
        {
            _crashReporting = crashReporting;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // Only the exception message reaches the client, under fault code Sender and action
            // Error, and the exception type and stack stay in the service.
            MessageFault faultMessage = new FaultException(error.Message, new FaultCode("Sender")).CreateMessageFault();
            fault = Message.CreateMessage(version, faultMessage, "Error");
        }

        public bool HandleError(Exception exception)
        {
            // Type patterns match subclasses too, so a FaultException, being a
            // CommunicationException, is also swallowed without logging.
            switch (exception)
            {
                // Swallow if client isn't listening
                case CommunicationException _:
                    return true;
                case TimeoutException _:
                    return true;
                // Swallow if config is invalid
                case VpnConfigValidationException _:
                    return true;
                case ObjectDisposedException _:
                    return true;
            }

            _log.Error("Service handled error", exception);

            SendException(exception);

            // Every path returns true, which tells WCF the error is handled, so it keeps the
            // session and instance context instead of aborting them.
            return true;
        }   
        
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void AddBindingParameters(
            ServiceDescription serviceDescription,
            ServiceHostBase serviceHostBase,
            Collection<ServiceEndpoint> endpoints,
            BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                var channelDispatcher = dispatcherBase as ChannelDispatcher;

                // A dispatcher that is not a ChannelDispatcher yields null from the cast and is
                // skipped.
                channelDispatcher?.ErrorHandlers.Add(this);
            }
        }
        
        private void SendException(Exception exception)
        {
            _crashReporting.SendException(exception, false, true);
        }
    }
}
