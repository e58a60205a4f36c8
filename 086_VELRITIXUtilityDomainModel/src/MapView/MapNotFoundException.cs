/*
 * The message names the requested id, e.g. "Map not found: 7".
 */
using System;

namespace VELRITIX.Utility.DomainModel.MapView
{
    public class MapNotFoundException : Exception
    {
        public MapNotFoundException(int mapId) : base($"Map not found: {mapId}")
        {
        }
    }
}
