/*
 * Builds on the percentage tracking of ProgressWorker by sorting each percentage into a coarse
 * OperationProgressState step. It forwards only changes of step to a callback. When Current
 * changes, the base class computes the percentage and calls the overridden OnProgressChanged. That
 * method raises the base ProgressChanged event and then converts the percentage. The property
 * setter invokes the callback only when the resulting step differs from the stored one.
 */
using System;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets
{
    sealed class OperationProgressStateNotifier : ProgressWorker
    {
        /// <summary>
        /// Starts at the enum's default value, so the first callback fires only once progress
        /// reaches a different step.
        /// </summary>
        private OperationProgressState _operationProgressState;
        private Action<OperationProgressState> _progressUpdater;

        public OperationProgressStateNotifier(int max, Action<OperationProgressState> progressUpdater) : base(max)
        {
            _progressUpdater = progressUpdater;
        }

        public OperationProgressState OperationProgressState
        {
            get
            {
                return _operationProgressState;
            }
            set
            {
                if (_operationProgressState != value)
                {
                    _operationProgressState = value;
                    OnProgressStateChanged();
                }
            }
        }

        protected override void OnProgressChanged(int progress)
        {
            base.OnProgressChanged(progress);
            OperationProgressState = Convert(progress);
        }

        private void OnProgressStateChanged()
        {
            // A null callback is allowed and simply means no notification is sent.
            _progressUpdater?.Invoke(OperationProgressState);
        }

        /// <summary>
        /// Steps are 20-point bands, so 45 gives Progress40 and 99 gives Progress80.
        /// </summary>
        public static OperationProgressState Convert(int progress)
        {
            var opState = OperationProgressState.Start;

            if (progress < 20)
            {
                opState = OperationProgressState.Start;
            }
            else if (progress < 40)
            {
                opState = OperationProgressState.Progress20;
            }
            else if (progress < 60)
            {
                opState = OperationProgressState.Progress40;
            }
            else if (progress < 80)
            {
                opState = OperationProgressState.Progress60;
            }
            else if (progress < 100)
            {
                opState = OperationProgressState.Progress80;
            }
            else if (progress == 100)
            {
                opState = OperationProgressState.Progress100;
            }

            return opState;
        }
    }
}
