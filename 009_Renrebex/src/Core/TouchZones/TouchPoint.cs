/*
 * Carries one pointer sample: its slot id, action and integer position.
 */
using System;
using PlatformPCL.Display;

namespace Renrebex.Core.TouchZones
{
    public class TouchPoint
    {
        public int Id { get; set; }
        public TouchAction Action { get; set; }
        public Point Position { get; set; }
    }
}
