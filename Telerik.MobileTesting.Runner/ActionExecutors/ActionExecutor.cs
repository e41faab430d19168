/*
 * Sends one test step to a device by choosing a handler object for the step's action name and
 * platform. The constructor builds the handler list once, by reflection over the running assembly.
 * ExecuteAction then searches that list and looks up the target element before it calls the
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors
{
	internal class ActionExecutor<TDevice> : IActionExecutor<TDevice>
		where TDevice : Device
	{
		private readonly List<ActionHandler<TDevice>> _actionHandlers;
		public ActionExecutor()
		{
			this._actionHandlers = new List<ActionHandler<TDevice>>();
			Type baseType = typeof(ActionHandler<TDevice>);
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			Type[] types = executingAssembly.GetTypes();
			// Only concrete subclasses for this TDevice match. The base type itself and handlers
			// written for other device types are skipped.
			foreach (Type type in types.Where<Type>(t =>
				{
					if (t != baseType)
						return baseType.IsAssignableFrom(t);
					return false;
				}))
			{
				// Types that cannot be constructed, such as abstract ones or ones without a
				// parameterless constructor, are silently left out of the handler list.
				try
				{
					this._actionHandlers.Add(Activator.CreateInstance(type) as ActionHandler<TDevice>);
				}
				catch
				{
				}
			}
		}

		public void ExecuteAction(TDevice device, StepPlatform platform, ActionDescriptor actionDescriptor, ElementIndex elementIndex, Guid elementId)
		{	
			// The first match wins, in the order GetTypes returned the types, so if two handlers
			// accept the same action and platform, only one of them ever runs.
			ActionHandler<TDevice> handler = this._actionHandlers.FirstOrDefault(actionHandler => actionHandler.CanHandleAction(actionDescriptor.Action) && actionHandler.CanHandlePlatform(platform));
			if (handler == null)
			{
				throw new Exception("Unknown action descriptor");
			}

			// For Guid.Empty no lookup is made and the handler gets null, which only handlers that
			// never read the element can accept.
			Element element = elementId != Guid.Empty ? elementIndex.ById[elementId] : null;

			handler.HandleAction(device, actionDescriptor, element);
		}
	}	
}
