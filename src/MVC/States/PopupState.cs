namespace Brarovo.Front.Main.MVC.States
{
    public abstract class PopupState : ViewState
    {
        /// <summary>
        /// While the program shuts down only popups that may show then are opened.
        /// </summary>
        public bool CanShowAtShutdown { get; protected set; }

        /// <summary>
        /// False keeps the popup from opening.
        /// </summary>
        public virtual bool BeforeEnter()
        {
            return CanShowAtShutdown || !ViewManager.IsShuttingDown;
        }

        /// <summary>
        /// What the popup's caller gets for the result it was closed with.
        /// </summary>
        public virtual object GetResult(object result)
        {
            return result;
        }

        public void Exit()
        {
            DisposeResourcesOnExit();
        }
    }

    public abstract class PopupState<T> : PopupState
    {
        public sealed override object GetResult(object result)
        {
            return ConvertResult(result);
        }

        protected abstract T ConvertResult(object result);

        protected static bool IsDialogResultOk(object result)
        {
            return result is bool ok && ok;
        }
    }
}
