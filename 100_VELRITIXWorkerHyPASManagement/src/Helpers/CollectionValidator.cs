/*
 * Validates collections of application records before they are used. A generic base declares a
 * single-item check and a whole-collection check, and adds a shared emptiness test. Two sealed
 * validators implement these for activation records and for deactivation records. The collection
 * check first calls IsNullOrEmpty and then runs the per-item check on each record in order. It
 * stops at the first invalid record, so errorMessage describes only that record. The per-item
 * check gathers the name of every blank required field into a single message.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.HyPASApplications;

namespace VELRITIX.Worker.HyPASManagement.Helpers
{
    public abstract class CollectionValidatorBase<T>
    {
        /// <summary>
        /// Returns true if all infos are valid, false otherwise.
        /// </summary>
        /// <param name="infos">The infos to validate.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns>
        /// Returns true if all infos are valid, false otherwise.
        /// </returns>
        public abstract bool IsValid(IEnumerable<T> infos, out string errorMessage);

        public abstract bool IsValid(T info, out string errorMessage);

        /// <summary>
        /// Returns true when infos is null or has no elements, and sets a message in that case.
        /// Otherwise it returns false and leaves errorMessage null. Any() reads the first element,
        /// so a lazily produced sequence is enumerated again by the caller's loop.
        /// </summary>
        public bool IsNullOrEmpty(IEnumerable<T> infos, out string errorMessage)
        {
            var isValid = false;
            errorMessage = null;
            if (infos == null || !infos.Any())
            {
                isValid = true;
                errorMessage = "Collection is null or empty.";
            }

            return isValid;
        }
    }

    public sealed class ApplicationInfoValidator : CollectionValidatorBase<ActivateApplicationInfo>
    {
        public override bool IsValid(IEnumerable<ActivateApplicationInfo> infos, out string errorMessage)
        {
            errorMessage = null;
            // The result is negated because IsNullOrEmpty returns true in the empty case. A null
            // or empty collection is therefore invalid and keeps that method's message; the
            // assignment just above is always overwritten.
            var isValid = !IsNullOrEmpty(infos, out errorMessage);
            if (isValid)
            {
                // Records after the first invalid one are not checked.
                foreach (var info in infos)
                {
                    isValid = IsValid(info, out errorMessage);
                    if (!isValid)
                    {
                        break;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Each of DeviceId, ApplicationId and ApplicationName that is null or empty is recorded.
        /// For example, a missing DeviceId and ApplicationName gives "Not specified fields:
        /// DeviceId,ApplicationName.".
        /// </summary>
        public override bool IsValid(ActivateApplicationInfo info, out string errorMessage)
        {
            var isValid = true;
            var errors = new List<string>();
            if (string.IsNullOrEmpty(info.DeviceId))
            {
                isValid = false;
                errors.Add(nameof(info.DeviceId));
            }

            if (string.IsNullOrEmpty(info.ApplicationId))
            {
                isValid = false;
                errors.Add(nameof(info.ApplicationId));
            }

            if (string.IsNullOrEmpty(info.ApplicationName))
            {
                isValid = false;
                errors.Add(nameof(info.ApplicationName));
            }

            if (isValid)
            {
                errorMessage = null;
            }
            else
            {
                errorMessage = $"Not specified fields: {string.Join(",", errors)}.";
            }

            return isValid;
        }
    }

    public sealed class DeactivateHypasApplicationValidator : CollectionValidatorBase<DeactivateHypasApplication>
    {
        /// <summary>
        /// Only ApplicationId is required for a deactivation record.
        /// </summary>
        public override bool IsValid(DeactivateHypasApplication info, out string errorMessage)
        {
            var isValid = true;
            var errors = new List<string>();

            if (string.IsNullOrEmpty(info.ApplicationId))
            {
                isValid = false;
                errors.Add(nameof(info.ApplicationId));
            }
            if (isValid)
            {
                errorMessage = null;
            }
            else
            {
                errorMessage = $"Not specified fields: {string.Join(",", errors)}.";
            }

            return isValid;
        }

        public override bool IsValid(IEnumerable<DeactivateHypasApplication> infos, out string errorMessage)
        {
            errorMessage = null;
            // The flow is the same as in the activation validator: null or empty input is invalid,
            // and checking stops at the first bad record.
            var isValid = !IsNullOrEmpty(infos, out errorMessage);
            if (isValid)
            {
                foreach (var info in infos)
                {
                    isValid = IsValid(info, out errorMessage);
                    if (!isValid)
                    {
                        break;
                    }
                }
            }
            return isValid;
        }
    }
}
