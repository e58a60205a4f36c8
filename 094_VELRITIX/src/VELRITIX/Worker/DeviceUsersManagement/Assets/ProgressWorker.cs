/*
 * Turns a count of finished items out of a fixed maximum into a whole-number percentage. It raises
 * ProgressChanged whenever that percentage changes. Callers set Current, while Progress is derived
 * and cannot be set from outside.
 */
using System;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets
{
    class ProgressWorker
    {
        private int _current;
        private int _progress;

        public int Maximum { get; private set; }
        public int Progress
        {
            get
            {
                return _progress;
            }
            private set
            {
                if (_progress != value)
                {
                    _progress = value;
                    // Fires only when the rounded percentage actually changes, not on every change
                    // of Current.
                    OnProgressChanged(Progress);
                }
            }
        }
        public event Action<int> ProgressChanged;

        public int Current
        {
            get
            {
                return _current;
            }
            set
            {
                if (_current != value)
                {
                    _current = value;
                    // Integer division truncates, so 7 of 9 gives 700 / 9 = 77.
                    Progress = (value * 100) / Maximum;
                }
            }
        }
        public ProgressWorker(int maximum)
        {
            // A zero maximum is rejected because Current divides by Maximum.
            if (maximum == 0)
            {
                throw new ArgumentException("maximum");
            }
            this.Maximum = maximum;
        }
        protected virtual void OnProgressChanged(int progress)
        {
            ProgressChanged?.Invoke(progress);
        }
    }
}
