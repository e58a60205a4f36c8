namespace VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

public enum SubSummary
{
    /// <summary>
    /// The colour members take 1 to 4; the implicit values after them shift if any member is
    /// inserted or reordered.
    /// </summary>
    Black = 1,
    Cyan,
    Magenta,
    Yellow, // 4

    Booklet,
    BookletLeftCover,
    BookletFolder,
    BridgeUnit,
    BulkFeeder,
    Cassette1,
    Cassette2,
    Cassette3,
    Cassette4,
    Cassette5,
    Cassette6,

    /// <summary>
    /// The blank lines only group members; numbering runs on unbroken, so Cassette7 is 16.
    /// </summary>
    Cassette7,
    DocumentProcessor,
    Duplex,
    EF,
    Finisher,
    FinisherFront,
    FinisherInner,
    FinisherRevers,
    FinisherSuddle,
    FinisherTop,
    FinisherTopTray,
    FinisherTray,
    FinisherTrayA,
    FinisherTrayB,
    FinisherTrayC,
    Front,
    Fuser,
    InnerFinisherCover,
    InnerFinisher,
    InnerFinisherTray,
    InnerShiftTray,
    Inserter1,
    Inserter2,
    InserterFrontCover,
    InserterRightCover,
    InserterTray1,
    InserterTray2,
    JobSepa,
    JobSepaRight,
    Left1,
    Left2,
    Left3,
    LeftCover1,
    LeftCover2,
    LeftCover3,
    LeftTop,
    LeftTopCover,
    LeftTopTray,
    Machine,

    MailBox,
    MailBox1,
    MailBox2,
    MailBox3,
    MailBox4,
    MailBox5,
    MailBox6,
    MailBox7,
    MaintenanceKitA,
    MaintenanceKitB,

    MaintenanceKitC,
    MaintenanceKitD,
    MaintenanceKitE,
    MpTrans,
    MpTray,
    RearCover,
    ReverseUnit,
    RightCover1,
    RightCover2,
    RightCover3,

    RightCover4,
    RightCover5,
    RightTopCover,
    StapleCover,
    TonerContainerCover,
    TopCover,
    TopTray,
    WastTonerCover,
    ZFold,
    ZFoldFrontCover,

    ZFoldIntermediateTray,
    ZFoldTopTray
}
