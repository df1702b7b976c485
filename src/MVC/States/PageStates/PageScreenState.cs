/*
 * Page-level screen states merge lock tokens across transitions, gate entry through a subclass
 * check, and own one controller while active. BeforeEnter adds the previous state's token to this
 * one. It then refuses entry after a shutdown state or when BeforeEnterOverride declines,
 * releasing resources at once. AfterEnter builds the controller, and Exit disposes resources,
 * empties the token, runs ExitOverride and disposes the controller. PluginConfigPageState gates
 * entry on requirement flags and builds TController through its parameterless constructor.
 * XReportPageState always enters and hands its markup to its controller.
 */
using System;
using System.Windows.Controls;
using System.Xml.Linq;
using JetBrains.Annotations;
using Brarovo.Front.Api;
using Brarovo.Front.Common;
using Brarovo.Front.Controllers;
using Brarovo.Front.Controllers.Extensions;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Main.MVC.Screens.States;
using Brarovo.Front.Pages;
using Brarovo.Front.Pages.XReportPage;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.Extensions;

namespace Brarovo.Front.Main.MVC.States.PageStates
{
	public abstract class PageScreenState : BaseState, IScreenState, IViewState
	{
		/// <summary>
		/// Null until AfterEnter and again after Exit; Exit dereferences it, so it expects
		/// AfterEnter to have run.
		/// </summary>
		protected IControllerBase controller;

		// Этим конструктором пользуются только состояния, у которых нет захвата блокировки (exp-2363)
		protected PageScreenState() : this(LockedObjectsTokenExtensions.Empty)
		{
		}

		protected PageScreenState([NotNull] ILockedObjectsToken token)
		{
			if (token == null)
			{
				throw new ArgumentNullException("token");
			}

			// The token is never null from here on, so AddLockedObjectsToken always has something
			// to Concat onto.
			LockedObjectsToken = token;
		}

		#region States
		public bool BeforeEnter(IScreenState oldState, bool navigatingBackward)
		{
			// Это работает только в начале трансакции, т.к. даже суданные блокировки, но еще не закоммиченные будут возвращены
			// В случае нового состояния, либо для возвращения на старое, когда блокировка была освобождена (например, сделал закрытие по /close), блокировка не будет возвращена в старое состояние (exp-2363)
			if (oldState != null)
			{
				// Locks held by the previous state are added to this state's token so they carry
				// over into the new screen.
				AddLockedObjectsToken(oldState.LockedObjectsToken);
			}

			// Short-circuits: after a ShutdownScreenState, BeforeEnterOverride is not called at
			// all.
			bool result = !(oldState is ShutdownScreenState) && BeforeEnterOverride();
			if (!result)
			{
				// A refused state releases anything registered during BeforeEnterOverride right
				// away.
				DisposeResourcesOnExit();
			}
			return result;
		}

		protected abstract bool BeforeEnterOverride();

		public virtual void Enter()
		{
		}

		public virtual void AfterEnter()
		{
			controller = CreateController();
		}

		[NotNull]
		protected abstract IControllerBase CreateController();

		public void Exit(IScreenState screenState)
		{
			DisposeResourcesOnExit();
			// The token is reset before ExitOverride runs, so overrides see an empty token.
			LockedObjectsToken = LockedObjectsTokenExtensions.Empty;

			// Runs after resources are released but before the controller is disposed, so
			// overrides can still use the controller.
			ExitOverride();
			Log.DebugFormat("Destroying controller from state [{0}]", controller.GetType());
			controller.Dispose();
			controller = null;
		}

		protected virtual void ExitOverride()
		{
		}

		#region Блокировки
		public ILockedObjectsToken LockedObjectsToken { get; private set; }

		protected void AddLockedObjectsToken([NotNull] ILockedObjectsToken token)
		{
			if (token == null)
			{
				throw new ArgumentNullException("token");
			}

			// Replaces the token with its combination with the given one; the argument is checked
			// first so a null never reaches Concat.
			LockedObjectsToken = LockedObjectsToken.Concat(token);
		}
		#endregion

		public virtual void NotifyScreenChanged()
		{
			ApiServiceProviderFactory.ExtensionsService.NotifyOnUnknownScreenChanged();
		}

		public void EnterFinished() { }
		#endregion
	}

	public abstract class PluginConfigPageState<TController> : PageScreenState where TController : IControllerBase, new()
	{
		private readonly PluginConfigPageRequirements requirements;

		/// <summary>
		/// By default both requirement flags are combined into the check that BeforeEnterOverride
		/// runs.
		/// </summary>
		protected PluginConfigPageState() : this(PluginConfigPageRequirements.CanSwitchRolesOrOpenSession | PluginConfigPageRequirements.CanObserve)
		{
		}

		protected PluginConfigPageState(PluginConfigPageRequirements requirements)
		{
			this.requirements = requirements;
		}

		protected override bool BeforeEnterOverride()
		{
			return requirements.IsMatch();
		}

		protected sealed override IControllerBase CreateController()
		{
			// Sealed, so subclasses choose their controller only through the type argument, built
			// with the new() constraint.
			return new TController();
		}
	}

	internal sealed class XReportPageState : PageScreenState
	{
		private readonly XElement virtualXReportMarkup;

		public XReportPageState([NotNull] XElement virtualXReportMarkup)
		{
			if (virtualXReportMarkup == null)
			{
				throw new ArgumentNullException("virtualXReportMarkup");
			}
			this.virtualXReportMarkup = virtualXReportMarkup;
		}

		protected override bool BeforeEnterOverride()
		{
			// The shutdown check in BeforeEnter is the only condition this state has.
			return true;
		}

		protected override IControllerBase CreateController()
		{
			return new XReportPageController(virtualXReportMarkup);
		}
	}
}
