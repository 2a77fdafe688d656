/*
 * Holds a fixed list of configuration option names in one static list that SetKnownFlags fills.
 * Many entries use the casing that GetConfigTokens gives scraped names, such as videoDrv, audioIRQ
 * and CDROM.
 */
using System.Collections.Generic;

namespace SierraVersionTool
{
    class KnownFlags
    {
        /// <summary>
        /// Shared by all callers and filled only by SetKnownFlags; it stays empty until that method
        /// runs.
        /// </summary>
        public static List<string> knownFlagsList = new List<string>();

        /// <summary>
        /// Appends 81 names without clearing the list, so each further call adds another copy of
        /// every one. minCPU, dacSize and audio are each added twice in a single call, which leaves
        /// 78 distinct names.
        /// </summary>
        public static void SetKnownFlags()
        {
            knownFlagsList.Add("showTitle");
            knownFlagsList.Add("title");
            knownFlagsList.Add("titleBar");
            knownFlagsList.Add("maximized");
            knownFlagsList.Add("allowresize");
            knownFlagsList.Add("wwidth");
            knownFlagsList.Add("wheight");
            knownFlagsList.Add("borderpixels");
            knownFlagsList.Add("scimaxk");
            knownFlagsList.Add("scimink");
            knownFlagsList.Add("reservek");
            knownFlagsList.Add("pagelock");
            knownFlagsList.Add("synthtype");
            knownFlagsList.Add("winAudioSize");
            knownFlagsList.Add("maxCursorSize");
            knownFlagsList.Add("colorCursor");
            knownFlagsList.Add("cursorViewAdd");
            knownFlagsList.Add("systemFont");
            knownFlagsList.Add("showmem");
            knownFlagsList.Add("monodisp");
            knownFlagsList.Add("useDirectSound");
            knownFlagsList.Add("game");
            // Names ending in Drv have the form GetConfigTokens produces for any scraped name
            // ending in drv.
            knownFlagsList.Add("videoDrv");
            knownFlagsList.Add("soundDrv");
            knownFlagsList.Add("audioDrv");
            knownFlagsList.Add("joyDrv");
            knownFlagsList.Add("cmd");
            knownFlagsList.Add("directory");
            knownFlagsList.Add("kbdDrv");
            knownFlagsList.Add("mouseDrv");
            knownFlagsList.Add("minCPU");
            knownFlagsList.Add("minDOS");
            knownFlagsList.Add("mode");
            knownFlagsList.Add("memoryDrv");
            knownFlagsList.Add("minMemory");
            knownFlagsList.Add("minHunk");
            knownFlagsList.Add("minEMS");
            knownFlagsList.Add("smartdrv");
            knownFlagsList.Add("minSubmits");
            knownFlagsList.Add("maxSubmits");
            knownFlagsList.Add("leadSubmits");
            knownFlagsList.Add("space");
            knownFlagsList.Add("minCPU");
            knownFlagsList.Add("CPU");
            knownFlagsList.Add("VideoSpeed");
            knownFlagsList.Add("brightness");
            knownFlagsList.Add("hires");
            knownFlagsList.Add("vmdRGB");
            knownFlagsList.Add("asyncCheckFreq");
            knownFlagsList.Add("vmdNoBlackLines");
            knownFlagsList.Add("language");
            knownFlagsList.Add("audio");
            knownFlagsList.Add("diskAudio");
            knownFlagsList.Add("dacSize");
            knownFlagsList.Add("audioSize");
            knownFlagsList.Add("audioPort");
            knownFlagsList.Add("audioIRQ");
            knownFlagsList.Add("audioDMA");
            knownFlagsList.Add("enableMidi");
            knownFlagsList.Add("requireDAC");
            knownFlagsList.Add("useMIDI");
            // midiBuffSize5 and midiBuffSize6 carry BuffSize, the form GetConfigTokens gives any
            // name that contains buffsize.
            knownFlagsList.Add("midiBuffSize5");
            knownFlagsList.Add("midiBuffSize6");
            knownFlagsList.Add("confirmDAC");
            knownFlagsList.Add("dacSize");
            knownFlagsList.Add("cacheSize3");
            knownFlagsList.Add("floppy");
            // CD, CPU and CDROM are upper case, matching the casing GetConfigTokens applies to cd,
            // cdrom and names that start or end with cpu.
            knownFlagsList.Add("CD");
            knownFlagsList.Add("CPUSpeed");
            knownFlagsList.Add("CDROM");
            knownFlagsList.Add("audio");
            knownFlagsList.Add("resMap");
            knownFlagsList.Add("resAud");
            knownFlagsList.Add("resSfx");
            knownFlagsList.Add("sync");
            knownFlagsList.Add("rescDisc");
            knownFlagsList.Add("audioDisk");
            knownFlagsList.Add("patchDir");
            knownFlagsList.Add("movieDir");
            knownFlagsList.Add("palette");
            knownFlagsList.Add("robot");
        }
    }
}
