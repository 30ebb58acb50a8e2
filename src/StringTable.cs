/*
 * Holds application-wide strings and settings in public static fields, most filled from
 * ResourceStringDecoder.GetString by the type initializer in declaration order. Those reads happen
 * before any static field of the class is first used, so that point opens and reads the embedded
 * string resource. InitializeEntries separately fills two parallel 70-slot arrays, pairing the
 * name at an index with the value at the same index. LocateDataFile replaces the decoded
 * ExecutablePath with a path built from the current directory. Each decoded string is interned and
 * cached by the decoder, so fields sharing an id hold the same instance.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Declares only static members, so the class carries no per-instance state.
/// </summary>
public sealed class StringTable
{
    /// <summary>
    /// Declared without an initializer and never assigned in this class, so it stays null until
    /// other code sets it.
    /// </summary>
    public static string[] ExtraNames;
    /// <summary>
    /// Each GetString initializer costs a seek and a decode the first time its id is seen; a
    /// repeated id, as with AppTitle below, is served from the decoder's cache.
    /// </summary>
    public static string ProductLabel = ResourceStringDecoder.GetString(1853118700);
    public static string VersionLabel = ResourceStringDecoder.GetString(1853118719);
    public static string ErrorPrefix = ResourceStringDecoder.GetString(1853118223);
    /// <summary>
    /// Starts as a decoded default and is overwritten by LocateDataFile, so its value depends on
    /// whether that method has run.
    /// </summary>
    public static string ExecutablePath = ResourceStringDecoder.GetString(1853118255);
    public static string LogHeader = ResourceStringDecoder.GetString(1853118262);
    /// <summary>
    /// Uses the same id as ProductLabel, so both fields reference one interned string.
    /// </summary>
    public static string AppTitle = ResourceStringDecoder.GetString(1853118700);
    public static string ConfigKeyOne = ResourceStringDecoder.GetString(1853118300);
    public static string ConfigKeyTwo = ResourceStringDecoder.GetString(1853118316);
    public static string ConfigKeyThree = ResourceStringDecoder.GetString(1853118325);
    public static string MenuCaption = ResourceStringDecoder.GetString(1853118345);
    public static string DialogCaption = ResourceStringDecoder.GetString(1853118352);
    public static string ToolTipText = ResourceStringDecoder.GetString(1853118370);
    public static string StatusLabel = ResourceStringDecoder.GetString(1853118412);
    public static string FooterText = ResourceStringDecoder.GetString(1853118420);
    public static string HeaderText = ResourceStringDecoder.GetString(1853118461);
    /// <summary>
    /// Set directly to string.Empty, so no resource read happens for this field.
    /// </summary>
    public static string EmptyNoteOne = string.Empty;
    public static string WarningPrefix = ResourceStringDecoder.GetString(1853117954);
    public static string InfoPrefix = ResourceStringDecoder.GetString(1853117998);
    public static string EmptyNoteTwo = string.Empty;
    public static string NoticeText = ResourceStringDecoder.GetString(1853118008);
    public static string HelpText = ResourceStringDecoder.GetString(1853118022);
    public static string ButtonCaption = ResourceStringDecoder.GetString(1853118040);
    public static string TimeoutLabel = ResourceStringDecoder.GetString(1853118090);
    /// <summary>
    /// The numeric and flag settings placed between the decoded strings start with their literal
    /// values and are not read from the resource.
    /// </summary>
    public static int RetryCount = 1;
    public static string SessionKey = ResourceStringDecoder.GetString(1853118110);
    public static int ErrorCount = 0;
    public static string SessionLabel = ResourceStringDecoder.GetString(1853118098);
    public static bool IsEnabled = true;
    public static string CookieName = ResourceStringDecoder.GetString(1853118115);
    public static string TokenName  = ResourceStringDecoder.GetString(1853118128);
    public static int PendingCount = 0;
    public static string DefaultMessage = ResourceStringDecoder.GetString(1853118175);
    public static string FallbackMessage = ResourceStringDecoder.GetString(1853118160);
    public static string ReadyMessage = ResourceStringDecoder.GetString(1853118187);
    public static string ClosingMessage = ResourceStringDecoder.GetString(1853118206);
    /// <summary>
    /// StartTime and StartYear come from two separate reads of the local clock during type
    /// initialization, so across a year boundary StartYear can differ from StartTime.Year.
    /// </summary>
    public static DateTime StartTime = System.DateTime.Now;
    public static int StartYear = System.DateTime.Now.Year;
    /// <summary>
    /// Each field's id fixes its own offset in the resource, so the order of declaration only
    /// decides when each string is read, not where it is read from.
    /// </summary>
    public static string FirstLabel = ResourceStringDecoder.GetString(1853117705);
    public static string SecondLabel = ResourceStringDecoder.GetString(1853117722);
    /// <summary>
    /// Both arrays have 70 slots, so the indices 1 to 69 used by InitializeEntries fit;
    /// InitializeEntries leaves slot 0 at the array default, null.
    /// </summary>
    public static string[] EntryNames = new string[70];
    public static string[] EntryValues = new string[70];
    /// <summary>
    /// These literal rates are set during type initialization; PrimaryRate and SecondaryRate both
    /// start at 0.23 and FeeRate at 0.03.
    /// </summary>
    public static double PrimaryRate = 0.23;
    public static double SecondaryRate = 0.23;
    public static double FeeRate = 0.03;
    public static string RegionLabel = ResourceStringDecoder.GetString(1853117739);
    /// <summary>
    /// MinimumLevel and MaximumLevel both start at 1 and CurrentLevel at 0; none of them is read
    /// from the resource.
    /// </summary>
    public static int MinimumLevel = 1;
    public static int MaximumLevel = 1;
    public static int CurrentLevel = 0;
    public static string ServerLabel = ResourceStringDecoder.GetString(1853117790);
    public static string ClientLabel = ResourceStringDecoder.GetString(1853117868);

    /// <summary>
    /// Fills EntryNames and EntryValues with decoded pairs, where a name and its value share an
    /// index; it must run before either array is read, since until then every slot is null, and
    /// calling it again reassigns the same cached strings.
    /// </summary>
    public static void InitializeEntries()
    {
        // Ids are decoded only on their first request; later calls return the cached string.
        EntryNames[1] = ResourceStringDecoder.GetString(1853114086);
        EntryValues[1] = ResourceStringDecoder.GetString(1853114106);
        EntryNames[2] = ResourceStringDecoder.GetString(1853113615);
        EntryValues[2] = ResourceStringDecoder.GetString(1853113603);
        EntryNames[3] = ResourceStringDecoder.GetString(1853113638);
        EntryValues[3] = ResourceStringDecoder.GetString(1853113657);
        EntryNames[4] = ResourceStringDecoder.GetString(1853113728);
        EntryValues[4] = ResourceStringDecoder.GetString(1853113755);
        EntryNames[5] = ResourceStringDecoder.GetString(1853113802);
        EntryValues[5] = ResourceStringDecoder.GetString(1853113821);
        EntryNames[6] = ResourceStringDecoder.GetString(1853113344);
        EntryValues[6] = ResourceStringDecoder.GetString(1853113371);
        EntryNames[7] = ResourceStringDecoder.GetString(1853113377);
        EntryValues[7] = ResourceStringDecoder.GetString(1853113396);
        EntryNames[8] = ResourceStringDecoder.GetString(1853113427);
        EntryValues[8] = ResourceStringDecoder.GetString(1853113446);
        // Slot 9 is filled with empty strings rather than decoded text, as are slots 50 and 58
        // below.
        EntryNames[9] = string.Empty;
        EntryValues[9] = string.Empty;
        EntryNames[10] = ResourceStringDecoder.GetString(1853113475);
        EntryValues[10] = ResourceStringDecoder.GetString(1853113494);
        EntryNames[11] = ResourceStringDecoder.GetString(1853113547);
        EntryValues[11] = ResourceStringDecoder.GetString(1853113566);
        EntryNames[12] = ResourceStringDecoder.GetString(1853113101);
        EntryValues[12] = ResourceStringDecoder.GetString(1853113088);
        EntryNames[13] = ResourceStringDecoder.GetString(1853113171);
        EntryValues[13] = ResourceStringDecoder.GetString(1853113190);
        EntryNames[14] = ResourceStringDecoder.GetString(1853113267);
        EntryValues[14] = ResourceStringDecoder.GetString(1853113286);
        EntryNames[15] = ResourceStringDecoder.GetString(1853112855);
        EntryValues[15] = ResourceStringDecoder.GetString(1853112874);
        EntryNames[16] = ResourceStringDecoder.GetString(1853112949);
        EntryValues[16] = ResourceStringDecoder.GetString(1853112968);
        // EntryNames[17] and EntryNames[26] request the same id, so both hold one interned name
        // while their value ids differ.
        EntryNames[17] = ResourceStringDecoder.GetString(1853113021);
        EntryValues[17] = ResourceStringDecoder.GetString(1853113008);
        EntryNames[18] = ResourceStringDecoder.GetString(1853112607);
        EntryValues[18] = ResourceStringDecoder.GetString(1853112594);
        EntryNames[19] = ResourceStringDecoder.GetString(1853112673);
        EntryValues[19] = ResourceStringDecoder.GetString(1853112692);
        EntryNames[20] = ResourceStringDecoder.GetString(1853112746);
        EntryValues[20] = ResourceStringDecoder.GetString(1853112765);
        EntryNames[21] = ResourceStringDecoder.GetString(1853112330);
        EntryValues[21] = ResourceStringDecoder.GetString(1853112349);
        EntryNames[22] = ResourceStringDecoder.GetString(1853112392);
        EntryValues[22] = ResourceStringDecoder.GetString(1853112387);
        EntryNames[23] = ResourceStringDecoder.GetString(1853112476);
        EntryValues[23] = ResourceStringDecoder.GetString(1853112471);
        EntryNames[24] = ResourceStringDecoder.GetString(1853112521);
        EntryValues[24] = ResourceStringDecoder.GetString(1853112540);
        EntryNames[25] = ResourceStringDecoder.GetString(1853112561);
        // Name and value ids need not be close together; this value's id lies far from its name's,
        // which only means a separate seek in the resource.
        EntryValues[25] = ResourceStringDecoder.GetString(1853120260);
        EntryNames[26] = ResourceStringDecoder.GetString(1853113021);
        EntryValues[26] = ResourceStringDecoder.GetString(1853120351);
        // Slots 27 to 33 hold empty strings in both arrays, so code scanning the pairs finds blank
        // entries there rather than null ones.
        EntryNames[27] = string.Empty;
        EntryValues[27] = string.Empty;
        EntryNames[28] = string.Empty;
        EntryValues[28] = string.Empty;
        EntryNames[29] = string.Empty;
        EntryValues[29] = string.Empty;
        EntryNames[30] = string.Empty;
        EntryValues[30] = string.Empty;
        EntryNames[31] = string.Empty;
        EntryValues[31] = string.Empty;
        EntryNames[32] = string.Empty;
        EntryValues[32] = string.Empty;
        EntryNames[33] = string.Empty;
        EntryValues[33] = string.Empty;
        EntryNames[34] = ResourceStringDecoder.GetString(1853120430);
        EntryValues[34] = ResourceStringDecoder.GetString(1853120417);
        EntryNames[35] = ResourceStringDecoder.GetString(1853120450);
        EntryValues[35] = ResourceStringDecoder.GetString(1853120469);
        EntryNames[36] = ResourceStringDecoder.GetString(1853120042);
        EntryValues[36] = ResourceStringDecoder.GetString(1853120061);
        EntryNames[37] = ResourceStringDecoder.GetString(1853120118);
        EntryValues[37] = ResourceStringDecoder.GetString(1853120137);
        EntryNames[38] = ResourceStringDecoder.GetString(1853120204);
        EntryValues[38] = ResourceStringDecoder.GetString(1853120199);
        EntryNames[39] = ResourceStringDecoder.GetString(1853120226);
        EntryValues[39] = ResourceStringDecoder.GetString(1853120245);
        EntryNames[40] = ResourceStringDecoder.GetString(1853119810);
        EntryValues[40] = ResourceStringDecoder.GetString(1853119829);
        EntryNames[41] = ResourceStringDecoder.GetString(1853119932);
        EntryValues[41] = ResourceStringDecoder.GetString(1853119927);
        EntryNames[42] = ResourceStringDecoder.GetString(1853119972);
        EntryValues[42] = ResourceStringDecoder.GetString(1853119999);
        EntryNames[43] = ResourceStringDecoder.GetString(1853119514);
        EntryValues[43] = ResourceStringDecoder.GetString(1853119533);
        EntryNames[44] = ResourceStringDecoder.GetString(1853119543);
        EntryValues[44] = ResourceStringDecoder.GetString(1853119562);
        EntryNames[45] = ResourceStringDecoder.GetString(1853119614);
        EntryValues[45] = ResourceStringDecoder.GetString(1853119601);
        EntryNames[46] = ResourceStringDecoder.GetString(1853119660);
        EntryValues[46] = ResourceStringDecoder.GetString(1853119655);
        EntryNames[47] = ResourceStringDecoder.GetString(1853119707);
        EntryValues[47] = ResourceStringDecoder.GetString(1853119726);
        EntryNames[48] = ResourceStringDecoder.GetString(1853119242);
        EntryValues[48] = ResourceStringDecoder.GetString(1853119261);
        EntryNames[49] = ResourceStringDecoder.GetString(1853119280);
        EntryValues[49] = ResourceStringDecoder.GetString(1853119307);
        EntryNames[50] = string.Empty;
        EntryValues[50] = string.Empty;
        EntryNames[51] = ResourceStringDecoder.GetString(1853119359);
        EntryValues[51] = ResourceStringDecoder.GetString(1853119347);
        EntryNames[52] = ResourceStringDecoder.GetString(1853119394);
        EntryValues[52] = ResourceStringDecoder.GetString(1853119414);
        EntryNames[53] = ResourceStringDecoder.GetString(1853119487);
        EntryValues[53] = ResourceStringDecoder.GetString(1853119475);
        EntryNames[54] = ResourceStringDecoder.GetString(1853119003);
        EntryValues[54] = ResourceStringDecoder.GetString(1853119023);
        EntryNames[55] = string.Empty;
        EntryNames[55] = string.Empty;
        EntryNames[56] = ResourceStringDecoder.GetString(1853119058);
        EntryValues[56] = ResourceStringDecoder.GetString(1853119078);
        EntryNames[57] = ResourceStringDecoder.GetString(1853119110);
        EntryValues[57] = ResourceStringDecoder.GetString(1853119130);
        EntryNames[58] = string.Empty;
        EntryValues[58] = string.Empty;
        EntryNames[59] = ResourceStringDecoder.GetString(1853119161);
        EntryValues[59] = ResourceStringDecoder.GetString(1853119181);
        EntryNames[60] = ResourceStringDecoder.GetString(1853119202);
        EntryValues[60] = ResourceStringDecoder.GetString(1853119221);
        EntryNames[61] = ResourceStringDecoder.GetString(1853118764);
        EntryValues[61] = ResourceStringDecoder.GetString(1853118759);
        EntryNames[62] = ResourceStringDecoder.GetString(1853118811);
        EntryValues[62] = ResourceStringDecoder.GetString(1853118830);
        EntryNames[63] = ResourceStringDecoder.GetString(1853118850);
        EntryValues[63] = ResourceStringDecoder.GetString(1853118869);
        EntryNames[64] = ResourceStringDecoder.GetString(1853118924);
        EntryValues[64] = ResourceStringDecoder.GetString(1853118919);
        EntryNames[65] = ResourceStringDecoder.GetString(1853118947);
        EntryValues[65] = ResourceStringDecoder.GetString(1853118966);
        EntryNames[66] = ResourceStringDecoder.GetString(1853118501);
        EntryValues[66] = ResourceStringDecoder.GetString(1853118520);
        EntryNames[67] = ResourceStringDecoder.GetString(1853118573);
        EntryValues[67] = ResourceStringDecoder.GetString(1853118560);
        EntryNames[68] = string.Empty;
        // EntryNames[69] repeats the id of EntryNames[65], so it shares that interned string while
        // reading a different value id.
        EntryNames[69] = ResourceStringDecoder.GetString(1853118947);
        // Index 69 is the last slot the 70-length arrays allow; writing index 70 would throw
        // IndexOutOfRangeException.
        EntryValues[69] = ResourceStringDecoder.GetString(1853118613);
    }

    /// <summary>
    /// Searches the current working directory, not the executable's folder, for files matching a
    /// decoded pattern and stores the resulting path in ExecutablePath, so the result changes with
    /// the process's working directory.
    /// </summary>
    public static void LocateDataFile()
    {
        string dirPath = Directory.GetCurrentDirectory();
        DirectoryInfo d = new DirectoryInfo(dirPath);
        // GetFiles with a pattern searches only the top directory and does not guarantee order, so
        // with several matches Files[0] is whichever file the file system lists first.
        FileInfo[] Files = d.GetFiles(ResourceStringDecoder.GetString(1853118664));
        // GetFiles returns an empty array, not null, when nothing matches, so the length test is
        // the only check needed.
        if (Files.Length > 0)
        {	// postoji vise od 0 podataka baze
            // Concatenating Files[0] uses the FileInfo's string form, with the decoded separator
            // placed between the directory and that text.
            ExecutablePath = dirPath + ResourceStringDecoder.GetString(1853114120) + Files[0];
        }
        else
        {
            // With no match, a fixed decoded suffix is appended to the directory, so
            // ExecutablePath is still set even when no matching file exists.
            ExecutablePath = dirPath + ResourceStringDecoder.GetString(1853118684);
        }
    }
}
