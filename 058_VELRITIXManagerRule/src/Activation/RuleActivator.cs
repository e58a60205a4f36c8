/*
 * Wires up and starts the rule manager service. InitializeInternal registers the rule services,
 * event factories and rule data access as singletons, and gives the OBROVIK and VELRITIX
 * interfaces of the same name separate implementations. ActivateInternal then registers the
 * service under "rule-service". It creates the predefined rules once per system unless the feature
 * set is AlertActions. Finally it queues a task that posts the start event to subscribed services.
 * Both background jobs resolve what they need from the IoC container at run time, and activation
 * does not wait for rule creation or for the notifications.
 */
using VELRITIX.Manager.Rule.Factory;
using VELRITIX.Manager.Rule.Scheduler;
using VELRITIX.Manager.Rule.Scheduler.Abstract;
using VELRITIX.Manager.Rule.Service;
using VELRITIX.Manager.Rule.Service.Abstract;
using OBROVIK.Manager.Rule.Rules;
using OBROVIK.DataAccess.Data.Abstract;
using VELRITIXDataAccessAbstraction = VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Manager.Rule.Service.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Rule;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.Utility.DomainModel.RuleManager;
using VELRITIX.DataAccess.Data.Rule;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.Communication.Routes;
using ServiceDefinition = OBROVIK.Utility.DomainModel.ServiceRegistry.ServiceDefinition;
using OBROVIK.DataAccess.Data.System.Models;
using rule = OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;

namespace VELRITIX.Manager.Rule.Activation
{
    public class RuleActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.RuleManager;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IRuleScheduler, RuleScheduler>();
            services.AddSingleton<IRuleService, RuleService>();
            // Same interface name under two namespaces; this OBROVIK registration is the one
            // createUnresolvedClosedAlert resolves to find the subscribed services.
            services.AddSingleton<OBROVIK.Manager.Rule.Service.Abstract.IRuleService, OBROVIK.Manager.Rule.Service.RuleService>();
            services.AddSingleton<OBROVIK.Manager.Rule.Factory.IEventHandlerFactory, EventHandlerFactory>();
            services.AddSingleton<OBROVIK.Manager.Rule.Factory.IEventModelFactory, EventModelFactory>();
            // The rule alias points at OBROVIK's abstraction, and the next line registers the
            // VELRITIX interface of the same name separately.
            services.AddSingleton<rule::IRuleDataAccess, OBROVIK.DataAccess.Data.Rule.RuleDataAccess>();
            services.AddSingleton<VELRITIXDataAccessAbstraction.IRuleDataAccess, VELRITIX.DataAccess.Data.Rule.RuleDataAccess>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            RegisterService("rule-service", ServiceName.RuleService);

            // Under the AlertActions feature set no predefined rule is created; every other set
            // goes through the once-only check in CreatePreDefinedRules.
            if (IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet != FeatureSet.AlertActions)
            {
                this.CreatePreDefinedRules();
            }

            // Rule creation queues its own task, so the two background jobs run independently and
            // neither waits for the other.
            StartRuleScheduler();
            
        }
        protected override void ShutdownInternal()
        { 
        }

        private void StartRuleScheduler()
        {
            // Fire-and-forget: the task is neither awaited nor observed, and
            // createUnresolvedClosedAlert catches its own exceptions.
            Task.Run(() => createUnresolvedClosedAlert());
        }

        /// <summary>
        /// Wraps an already serialized JSON model as the Value of the event args, so the caller
        /// chooses how the model is serialized.
        /// </summary>
        protected ApplicationEvent CreateApplicationEvent(ApplicationEventType eventType, string jsonModel)
        {
            return new ApplicationEvent()
            {
                EventType = eventType,
                EventArgs = new ApplicationEventArgs()
                {
                    Value = jsonModel
                }
            };
        }
                
        private void CreatePreDefinedRules()
        {
            try
            {
                var logger = IoC.Instance().Get<ILogger<RuleActivator>>();
                var systemDataAccess = IoC.Instance().Get<OBROVIK.DataAccess.Data.Abstract.ISystemDataAccess>();
                logger.LogDebug("Starting CreatePreDefinedRules");
                // RulesInitialized is the once-per-system flag; a null record ends the method
                // without creating anything.
                SystemInformation isR = systemDataAccess.GetSystemInformation();
                logger.LogDebug($"SystemInformation:  RulesInitialized = {isR?.RulesInitialized}");

                if (null == isR)
                {
                    return;
                }

                
                if (!isR.RulesInitialized)
                {
                    // InitRules runs before any rule is created; when it returns false the error
                    // is logged and no rule is created.
                    var result= systemDataAccess.InitRules();
                    if (result == false)
                    {
                        logger.LogError("Failed to set initial rules to true");
                        return;
                    }
                    Task.Run(() =>
                    {
                        // The rules ask the program's own device settings service: wait until the
                        // host serves (its schedulers may take longer than the pause below to start).
                        IoC.Instance().Get<Microsoft.Extensions.Hosting.IHostApplicationLifetime>().ApplicationStarted.WaitHandle.WaitOne();
                        // A fixed 5000 ms pause after the host reports started, on top of the wait
                        // above.
                        System.Threading.Thread.Sleep(5000);
                        try
                        {
                            var typeInfo = typeof(RuleActivator).GetTypeInfo();
                            // Scans only the assembly holding RuleActivator for concrete classes
                            // deriving from BaseRule; a rule class in another assembly is not
                            // picked up.
                            var rulesTypeInfo = typeInfo.Assembly.GetTypes().Where((c)=>
                            {
                                var t = c.GetTypeInfo();
                                return t.IsClass && !t.IsAbstract && t.IsSubclassOf(typeof(BaseRule));
                            });     
                            logger.LogDebug("Rules found : " + rulesTypeInfo.ToString());
                            foreach (var rule in rulesTypeInfo)
                            {
                                logger.LogDebug("Creating "+ rule.ToString() + " rule");
                                // Needs a public parameterless constructor, otherwise
                                // CreateInstance throws; the loop stops, the catch below runs, and
                                // rules already created stay in place.
                                var ruleObj = (BaseRule)Activator.CreateInstance(rule);
                                ruleObj.Create();
                            }
                        }

                        catch(Exception ex)
                        {
                            logger.LogError("Failed create rule");
                            logger.LogError("Error Message "+ ex.Message);
                            logger.LogError("Stack "+ ex.StackTrace);

                            // Any failure in discovery or creation is logged with message and
                            // stack, then reported through InitRulesFailed.
                            systemDataAccess.InitRulesFailed();
                        }
                    });
                }
                logger.LogDebug("Finishing CreatePreDefinedRules");
            }
            catch (InvalidOperationException)
            {
            }
        }
        private void createUnresolvedClosedAlert()
        {
            try
            {
                // A fixed 5000 ms delay before the rule service is resolved and the posts begin.
                System.Threading.Thread.Sleep(5000);
                //notifying that OBROVIK started and ready to recieve service started events
                var ruleService = IoC.Instance().Get<OBROVIK.Manager.Rule.Service.Abstract.IRuleService>();
                OBROVIK.Utility.DomainModel.Event.EventArgsModel.OBROVIKStartedEventModel obrovikEventModel = new OBROVIK.Utility.DomainModel.Event.EventArgsModel.OBROVIKStartedEventModel();
                // Only services registered for OBROVIKStartEvent are notified, and each receives
                // the same serialized event.
                var services =ruleService.GetServices(ApplicationEventType.OBROVIKStartEvent);
                var appEvent = CreateApplicationEvent(ApplicationEventType.OBROVIKStartEvent, JsonConvert.SerializeObject(obrovikEventModel));
                foreach (var item in services)
                {
                   // .Result blocks until each post finishes, so endpoints are notified one at a
                   // time; the first exception skips the rest and is swallowed below.
                   _ = PostHelper.PostRequest(EventDependentRoutes.GetNotifyEventHappenedRoute(item.ServiceEndpoint.ToString()), appEvent).Result;
                }
            }
            catch(Exception)
            {
                //do nothing since failure to notify does not hinder OBROVIK from working
            }
        }

        
    }
}
