/*
 * Enum of account property ids. The first block aliases DeviceAccountPropertyIds constants, so a
 * UI key and a device property id are the same number. The rest carry literal ids of their own.
 * Members are used as int keys, so each needs a value no other member shares.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Constants;

namespace VELRITIX.Worker.JobAccounting.Helper
{
    /// <summary>
    /// Ids of the per-account properties shown and edited in the UI (the keys of
    /// DeviceAccountProperties.AllProperties and of the account values the UI sends back). The
    /// account id, name and sub-name ids are fixed by the worker controller (4353, 4354, 4355) and the
    /// counters and limits by DeviceAccountPropertyIds.
    /// </summary>
    public enum SystemPropName
    {
        /// <summary>
        /// Each alias must be an int compile-time constant for the enum to build. Casting between
        /// the int id and the member is then exact in both directions.
        /// </summary>
        AccountName = DeviceAccountPropertyIds.ACCOUNT_ID,
        UserName = DeviceAccountPropertyIds.ACCOUNT_NAME,
        KanaUserName = DeviceAccountPropertyIds.ACCOUNT_SUBNAME,
        PrintTotal = DeviceAccountPropertyIds.PRINT_TOTAL,
        PrintFullColor = DeviceAccountPropertyIds.PRINT_FULLCOLOR,
        PrintMonoColor = DeviceAccountPropertyIds.PRINT_MONOCOLOR,
        CopyTotal = DeviceAccountPropertyIds.COPY_TOTAL,
        CopyFullColor = DeviceAccountPropertyIds.COPY_FULLCOLOR,
        CopyMonoColor = DeviceAccountPropertyIds.COPY_MONOCOLOR,
        ScanTotal = DeviceAccountPropertyIds.SCAN_TOTAL,
        ScanOther = DeviceAccountPropertyIds.SCAN_OTHER,
        FaxReceive = DeviceAccountPropertyIds.FAX_RECEIVE,
        /// <summary>
        /// The balance-limit members pair a LIMIT id with an ITEM id. The ITEM member's name ends
        /// in Value, except in the total print pair, where TotalBalanceLimitTitle takes the LIMIT
        /// id and TotalBalanceLimitTotalPrint the ITEM id.
        /// </summary>
        TotalBalanceLimitTitle = DeviceAccountPropertyIds.PRINT_TOTAL_LIMIT,
        TotalBalanceLimitTotalPrint = DeviceAccountPropertyIds.PRINT_TOTAL_ITEM,
        TotalBalanceLimitFullColorPrint = DeviceAccountPropertyIds.PRINT_FULLCOLOR_LIMIT,
        TotalBalanceLimitFullColorPrintValue = DeviceAccountPropertyIds.PRINT_FULLCOLOR_ITEM,
        TotalBalanceLimitTotalCopy = DeviceAccountPropertyIds.COPY_TOTAL_LIMIT,
        TotalBalanceLimitTotalCopyValue = DeviceAccountPropertyIds.COPY_TOTAL_ITEM,
        TotalBalanceLimitFullColorCopy = DeviceAccountPropertyIds.COPY_FULLCOLOR_LIMIT,
        TotalBalanceLimitFullColorCopyValue = DeviceAccountPropertyIds.COPY_FULLCOLOR_ITEM,
        TotalBalanceLimitTotalScan = DeviceAccountPropertyIds.SCAN_TOTAL_LIMIT,
        TotalBalanceLimitTotalScanValue = DeviceAccountPropertyIds.SCAN_TOTAL_ITEM,
        TotalBalanceLimitOtherScan = DeviceAccountPropertyIds.SCAN_OTHER_LIMIT,
        TotalBalanceLimitOtherScanValue = DeviceAccountPropertyIds.SCAN_OTHER_ITEM,
        TotalBalanceLimitFaxSend = DeviceAccountPropertyIds.FAX_TRANSMISSION_LIMIT,
        TotalBalanceLimitFaxSendValue = DeviceAccountPropertyIds.FAX_TRANSMISSION_ITEM,
        /// <summary>
        /// The fax port condition is the last alias and has no Value partner.
        /// </summary>
        TotalBalanceLimitFaxSendFaxPortCondition = DeviceAccountPropertyIds.FAX_TRANSMISSION_PORT,

        // No caller fixes the ids below.
        TotalBalanceLimit = 0x7B86,
        /// <summary>
        /// The literal ids run consecutively from 0x7B86 (31622) to 0x7BA1 (31649), one per member,
        /// 28 in all. A new member takes the next free value so that no two members collide.
        /// </summary>
        TotalSinceCreation = 0x7B87,
        FaxSend = 0x7B88,
        FaxPortConfigration = 0x7B89,
        PrintInstructionPage = 0x7B8A,
        CopyInstructionPage = 0x7B8B,
        PrtPageA = 0x7B8C,
        PrtPageB = 0x7B8D,
        PrtPageC = 0x7B8E,
        PrtPageD = 0x7B8F,
        PrtPageE = 0x7B90,
        PrtPageF = 0x7B91,
        ScnPageA = 0x7B92,
        ScnPageB = 0x7B93,
        ScnPageC = 0x7B94,
        ScnPageD = 0x7B95,
        ScnPageE = 0x7B96,
        FaxSendPage = 0x7B97,
        FaxSendCount = 0x7B98,
        FaxSendTime = 0x7B99,
        FaxSendChrg = 0x7B9A,
        FaxReceivePage = 0x7B9B,
        FaxReceiveCount = 0x7B9C,
        FaxPortConfigrationPort = 0x7B9D,
        /// <summary>
        /// The mono-colour limit pairs follow the Limit/Value naming of the aliased pairs above.
        /// Unlike their full-colour counterparts, they take literal ids.
        /// </summary>
        TotalBalanceLimitMonoColorPrint = 0x7B9E,
        TotalBalanceLimitMonoColorPrintValue = 0x7B9F,
        TotalBalanceLimitMonoColorCopy = 0x7BA0,
        TotalBalanceLimitMonoColorCopyValue = 0x7BA1
    }
}
