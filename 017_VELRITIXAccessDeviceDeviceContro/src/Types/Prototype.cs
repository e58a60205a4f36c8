/*
 * Base for types that copy themselves: Clone makes a shallow field copy, and DeepCopy is left to
 * subclasses.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public abstract class Prototype<T>
    {
        public T Clone()
        {
            return (T)this.MemberwiseClone();
        }

        public abstract T DeepCopy();
    }
}
