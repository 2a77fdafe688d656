using System.Collections.Generic;

namespace SierraVersionTool
{
    /// <summary>
    /// The table of known releases. Each row holds the 16 columns of struct Game in order: ID,
    /// variant, title, game version, localization, platform, media, date, engine, major interpreter
    /// version, interpreter version, Windows interpreter version, hash target, hash, designer and
    /// notes. Column 0 also names the category: fanGame, techDemo or template, any other ID being
    /// an official release. A fact that is not known is an empty string.
    /// </summary>
    class GameDefs
    {
        public static string[,] GameDefinitions =
        {
            { "kq1", "", "King's Quest", "2.0F", "English", "MS-DOS", "Floppy", "1987", "AGI", "2", "2.917", "", "LOGDIR", "", "Roberta Williams", "" },
            { "kq2", "", "King's Quest II: Romancing the Throne", "2.2", "English", "MS-DOS", "Floppy", "1987", "AGI", "2", "2.917", "", "LOGDIR", "", "Roberta Williams", "" },
            { "sq1", "", "Space Quest: The Sarien Encounter", "2.2", "English", "MS-DOS", "Floppy", "1987", "AGI", "2", "2.917", "", "LOGDIR", "", "Mark Crowe, Scott Murphy", "" },
            { "kq3", "", "King's Quest III: To Heir Is Human", "2.14", "English", "MS-DOS", "Floppy", "1988", "AGI", "2", "2.936", "", "LOGDIR", "", "Roberta Williams", "" },
            { "lsl1", "", "Leisure Suit Larry in the Land of the Lounge Lizards", "1.00", "English", "MS-DOS", "Floppy", "1987", "AGI", "2", "2.440", "", "LOGDIR", "", "Al Lowe", "" },
            { "fanGame", "", "Space Quest 0: Replicated", "", "English", "MS-DOS", "Download", "2003", "AGI", "2", "2.917", "", "LOGDIR", "", "Jeff Stewart", "" },
            { "techDemo", "", "AGI256 Demo", "", "English", "MS-DOS", "Download", "", "AGI", "2", "", "", "LOGDIR", "", "", "" },
            { "template", "", "AGI Studio Template Game", "", "English", "MS-DOS", "Download", "", "AGI", "2", "2.917", "", "LOGDIR", "", "", "" },
            { "kq4", "", "King's Quest IV: The Perils of Rosella", "", "English", "MS-DOS", "Floppy", "1988", "SCI", "SCI0", "0.000.274", "", "RESOURCE.MAP", "", "Roberta Williams", "" },
            { "camelot", "", "Conquests of Camelot: The Search for the Grail", "", "English", "MS-DOS", "Floppy", "1990", "SCI", "SCI0", "0.000.685", "", "RESOURCE.MAP", "", "Christy Marx", "" },
            { "fanGame", "", "Betrayed Alliance", "", "English", "MS-DOS", "Download", "", "SCI", "SCI0", "0.000.685", "", "RESOURCE.MAP", "", "", "" },
            { "template", "", "SCI0 Template Game", "", "English", "MS-DOS", "Download", "", "SCI", "SCI0", "0.000.685", "", "RESOURCE.MAP", "", "", "" },
            { "tsn", "", "The Sierra Network", "", "English", "MS-DOS", "Floppy", "1991", "LSCI", "", "", "", "RESOURCE.MAP", "", "", "" },
            { "inn", "", "The ImagiNation Network", "", "English", "MS-DOS", "Floppy", "1994", "LSCI", "", "", "", "RESOURCE.MAP", "", "", "" },
            { "troll", "", "Troll's Tale", "", "English", "PC Booter", "Floppy", "1984", "PreAGI", "", "", "", "TROLL.IMG", "", "Al Lowe", "" },
            { "mickey", "", "Mickey's Space Adventure", "", "English", "PC Booter", "Floppy", "1984", "PreAGI", "", "", "", "", "", "", "" },
        };

        public static List<Game> gameList = new List<Game>();
        public static List<string> matchedGamesList = new List<string>();
        public static string interpVersion = string.Empty;
    }
}
