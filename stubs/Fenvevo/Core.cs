// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here.
using System;
using System.Collections.Generic;

namespace Fenvevo.Core.Extension
{
    /// <summary>
    /// An add-in's entry object: the host creates it, hands it its owner and calls Initialize,
    /// Start and Stop with the arguments it was started with.
    /// </summary>
    public interface IActivator
    {
        event EventHandler OwnerChanged;

        object Owner { get; set; }

        void Initialize(Dictionary<string, string[]> args);

        void Start(Dictionary<string, string[]> args);

        void Stop(Dictionary<string, string[]> args);
    }
}

namespace Fenvevo.Core.Adaptors
{
    /// <summary>
    /// How a controller reaches a device (address, protocol, credentials). A controller built
    /// without them answers from the model's data alone.
    /// </summary>
    public class AdaptorParams
    {
    }
}
