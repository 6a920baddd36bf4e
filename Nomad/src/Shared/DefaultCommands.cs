/*
 * Collects the string identifiers of the default application commands as public constants, each
 * value being "act" followed by a name. There is no state and there are no methods, so callers
 * refer to a command by its constant instead of retyping the string. Because the members are
 * const, the compiler copies their values into each calling assembly, so changing a value means
 * rebuilding those assemblies for them to agree.
 */
namespace Nomad.Shared
{
    /// <summary>
    /// Static, so it cannot be instantiated; its only contract is the values, and no two constants
    /// share the same string.
    /// </summary>
    public static class DefaultCommands
    {
        /// <summary>
        /// Entries are ordered by string value rather than by constant name, which is why GoBack
        /// (actBack) comes after actAdvancedFilter and before actBinaryCompareFiles.
        /// </summary>
        public const string About = "actAbout";
        public const string AddFolderToRecent = "actAddFolderToRecent";
        public const string AdvancedFilter = "actAdvancedFilter";
        /// <summary>
        /// The name and the value differ here: the constant is GoBack but the stored string is
        /// actBack, so anything matching on the string must use actBack.
        /// </summary>
        public const string GoBack = "actBack";
        public const string BinaryCompareFiles = "actBinaryCompareFiles";
        public const string BookmarkAllTabs = "actBookmarkAllTabs";
        public const string BookmarkCurrentFolder = "actBookmarkCurrentFolder";
        public const string BookmarkCurrentTab = "actBookmarkCurrentTab";
        public const string BringToFront = "actBringToFront";
        public const string CalculateOnDemandProperties = "actCalculateOnDemandProperties";
        /// <summary>
        /// Each variant is its own string, so an exact comparison with actChangeDrive does not
        /// match actChangeDriveLeft or actChangeDriveRight, while a StartsWith test on
        /// actChangeDrive would match all three.
        /// </summary>
        public const string ChangeDrive = "actChangeDrive";
        public const string ChangeDriveLeft = "actChangeDriveLeft";
        public const string ChangeDriveRight = "actChangeDriveRight";
        public const string ChangeFolder = "actChangeFolder";
        public const string ChangeView = "actChangeView";
        public const string CheckForUpdates = "actCheckForUpdates";
        public const string CleanFreeSpace = "actCleanFreeSpace";
        public const string ClearFilter = "actClearFilter";
        public const string ClearUsageStatistics = "actClearUsageStatistics";
        public const string CloseOtherTabs = "actCloseOtherTabs";
        public const string CloseTab = "actCloseTab";
        public const string CloseTabsToRight = "actCloseTabsToRight";
        public const string CompareFolders = "actCompareFolders";
        /// <summary>
        /// actCopy and actCopyToClipboard are separate identifiers, and the same holds for the
        /// other CopyXxx entries that share this prefix.
        /// </summary>
        public const string Copy = "actCopy";
        public const string CopyCurrentFolderAsText = "actCopyCurrentFolderAsText";
        /// <summary>
        /// Ordinal string comparison is case-sensitive, so the upper-case CSV in this value must be
        /// kept as written for exact matches to succeed.
        /// </summary>
        public const string CopyDetailsAsCSV = "actCopyDetailsAsCSV";
        public const string CopyFullNameAsText = "actCopyFullNameAsText";
        public const string CopyNameAsText = "actCopyNameAsText";
        public const string CopyRealNameAsText = "actCopyRealNameAsText";
        public const string CopyToClipboard = "actCopyToClipboard";
        public const string CustomizeFolder = "actCustomizeFolder";
        public const string CustomizeToolbars = "actCustomizeToolbars";
        public const string CustomizeTools = "actCustomizeTools";
        public const string CutToClipboard = "actCutToClipboard";
        /// <summary>
        /// actDelete and actDeleteSingleItem are distinct strings; one is not an option of the
        /// other at the string level.
        /// </summary>
        public const string Delete = "actDelete";
        public const string DeleteSingleItem = "actDeleteSingleItem";
        public const string DisconnectNetworkDrive = "actDisconnectNetworkDrive";
        public const string DuplicateTab = "actDuplicateTab";
        public const string EditDescription = "actEditDescription";
        public const string EditItem = "actEditItem";
        public const string EmptyClipboard = "actEmptyClipboard";
        public const string EqualizePanels = "actEqualizePanels";
        public const string Exit = "actExit";
        public const string Find = "actFind";
        public const string FolderBranch = "actFolderBranch";
        /// <summary>
        /// As with GoBack, the name and the value differ: the string is actForward, which sorts
        /// between actFolderBranch and actFtpConnect.
        /// </summary>
        public const string GoForward = "actForward";
        public const string FtpConnect = "actFtpConnect";
        public const string GCCollect = "actGCCollect";
        public const string GoToParent = "actGoToParent";
        public const string GoToRoot = "actGoToRoot";
        public const string HelpContents = "actHelpContents";
        public const string InvertEntireSelection = "actInvertEntireSelection";
        public const string InvertSelection = "actInvertSelection";
        public const string LeftPanelToRight = "actLeftPanelToRight";
        public const string LockFolderChange = "actLockFolderChange";
        public const string MakeFolder = "actMakeFolder";
        public const string MakeLink = "actMakeLink";
        public const string ManageColumns = "actManageColumns";
        public const string ManageLayouts = "actManageLayouts";
        public const string MapNetworkDrive = "actMapNetworkDrive";
        public const string MinimizeToTray = "actMinimizeToTray";
        /// <summary>
        /// The tab-move entries are sorted alphabetically by value, so the ordinals run Eighth,
        /// Fifth, First, Fourth and so on instead of in numeric order.
        /// </summary>
        public const string MoveToEighthTab = "actMoveToEighthTab";
        /// <summary>
        /// This constant's name keeps the act prefix that the other names drop, so code must refer
        /// to DefaultCommands.actMoveToFifthTab, not MoveToFifthTab.
        /// </summary>
        public const string actMoveToFifthTab = "actMoveToFifthTab";
        public const string MoveToFirstTab = "actMoveToFirstTab";
        public const string MoveToFourthTab = "actMoveToFourthTab";
        public const string MoveToLastTab = "actMoveToLastTab";
        public const string MoveToNextTab = "actMoveToNextTab";
        public const string MoveToPreviousTab = "actMoveToPreviousTab";
        public const string MoveToSecondTab = "actMoveToSecondTab";
        public const string MoveToSeventhTab = "actMoveToSeventhTab";
        public const string MoveToSixthTab = "actMoveToSixthTab";
        public const string MoveToThirdTab = "actMoveToThirdTab";
        public const string NavigationLink = "actNavigationLink";
        public const string NewFile = "actNewFile";
        /// <summary>
        /// actOnePanel and actToggleOnePanelMode are separate identifiers despite their similar
        /// names.
        /// </summary>
        public const string OnePanel = "actOnePanel";        
        public const string Open = "actOpen";
        public const string OpenAsArchive = "actOpenAsArchive";
        public const string OpenContainingFolder = "actOpenContainingFolder";
        public const string OpenInFarPanel = "actOpenInFarPanel";
        public const string OpenOutside = "actOpenOutside";
        public const string OpenRecentFolders = "actOpenRecentFolders";
        public const string Options = "actOptions";
        public const string OrganizeBookmarks = "actOrganizeBookmarks";
        public const string Pack = "actPack";
        /// <summary>
        /// actPastePath is a prefix of actPastePathAndGo, so only exact comparison tells the two
        /// apart.
        /// </summary>
        public const string PasteFromClipboard = "actPasteFromClipboard";
        public const string PastePath = "actPastePath";
        public const string PastePathAndGo = "actPastePathAndGo";
        public const string PasteShortCut = "actPasteShortCut";
        public const string QuickChangeFolder = "actQuickChangeFolder";
        public const string Refresh = "actRefresh";
        public const string RefreshToolbars = "actRefreshToolbars";
        public const string RenameMove = "actRenameMove";
        public const string RenameSingleItem = "actRenameSingleItem";
        public const string RenameTab = "actRenameTab";
        public const string ResetVisualCache = "actResetVisualCache";
        public const string RestoreSelection = "actRestoreSelection";
        public const string RightPanelToLeft = "actRightPanelToLeft";
        public const string RunAs = "actRunAs";
        public const string RunAsAdmin = "actRunAsAdmin";
        public const string SaveCurrentLayout = "actSaveCurrentLayout";
        public const string SaveSettings = "actSaveSettings";
        public const string Select = "actSelect";
        public const string SelectAll = "actSelectAll";
        public const string SelectByExtension = "actSelectByExtension";
        public const string SelectByName = "actSelectByName";
        public const string SelectSingleItem = "actSelectSingleItem";
        public const string SelectSingleItemAndCalculate = "actSelectSingleItemAndCalculate";
        public const string SelectSort = "actSelectSort";
        public const string SetAttributes = "actSetAttributes";
        /// <summary>
        /// The column-count entries sort alphabetically by spelled number (Eight, Five, Four, Nine,
        /// One, Seven, Six, Three, Two), and each count from one to nine appears once.
        /// </summary>
        public const string SetEightListColumns = "actSetEightListColumns";
        public const string SetFiveListColumns = "actSetFiveListColumns";
        public const string SetFourListColumns = "actSetFourListColumns";
        public const string SetNineListColumns = "actSetNineListColumns";
        /// <summary>
        /// The value is singular, actSetOneListColumn, without the trailing s that the other counts
        /// carry.
        /// </summary>
        public const string SetOneListColumn = "actSetOneListColumn";
        public const string SetSevenListColumns = "actSetSevenListColumns";
        public const string SetSixListColumns = "actSetSixListColumns";
        public const string SetThreeListColumns = "actSetThreeListColumns";
        public const string SetTwoListColumns = "actSetTwoListColumns";
        public const string ShowBookmarks = "actShowBookmarks";
        public const string ShowCmdLineHelp = "actShowCmdLineHelp";
        public const string ShowProperties = "actShowProperties";
        public const string SortByExtension = "actSortByExtension";
        public const string SortByLastWriteTime = "actSortByLastWriteTime";
        public const string SortByName = "actSortByName";
        public const string SortBySize = "actSortBySize";
        public const string SortDescending = "actSortDescending";
        public const string SwapPanels = "actSwapPanels";
        public const string ToggleFolderBar = "actToggleFolderBar";
        public const string ToggleOnePanelMode = "actToggleOnePanelMode";
        public const string ToggleQuickFind = "actToggleQuickFind";
        /// <summary>
        /// Both layout values end in the singular Panel: actTwoHorizontalPanel and
        /// actTwoVerticalPanel.
        /// </summary>
        public const string TwoHorizontalPanel = "actTwoHorizontalPanel";
        public const string TwoVerticalPanel = "actTwoVerticalPanel";
        public const string Unselect = "actUnselect";
        public const string UnselectAll = "actUnselectAll";
        public const string UnselectByExtension = "actUnselectByExtension";
        public const string ViewAsDetails = "actViewAsDetails";
        public const string ViewAsLargeIcon = "actViewAsLargeIcon";
        public const string ViewAsList = "actViewAsList";
        public const string ViewAsSmallIcon = "actViewAsSmallIcon";
        public const string ViewAsThumbnail = "actViewAsThumbnail";
        public const string ViewItem = "actViewItem";
        public const string VolumeLabel = "actVolumeLabel";
        public const string VolumeProperties = "actVolumeProperties";
        /// <summary>
        /// actWipe is last by value; placing a new constant by its string value keeps the existing
        /// ordering.
        /// </summary>
        public const string Wipe = "actWipe";
    }
}
