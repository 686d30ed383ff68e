/*
 * String constants for event parameter keys, each holding the short key written under that name.
 * Being const, the values are compiled into callers, so changing one requires rebuilding them.
 */
using System;

namespace Renrebex.TalkingFriends.Events
{
    public class EventParamsKeys
    {
        public const String SEQ_NUM = "seqNum";
        public const String WIFI = "wifi";
        public const String JB = "jb";
        public const String RP = "rp";
        public const String RTS = "rts";
        public const String RES = "res";
        public const String EID = "eid";
        public const String GID = "gid";
        public const String P1 = "p1";
        public const String P2 = "p2";
        public const String P3 = "p3";
        public const String P4 = "p4";
        public const String P5 = "p5";
        public const String DATA = "data";
    }
}
