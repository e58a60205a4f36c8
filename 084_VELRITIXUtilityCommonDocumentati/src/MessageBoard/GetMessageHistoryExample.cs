/*
 * Builds a two-item message history list for documentation, with item 1 added before item 2.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using System;
using System.Collections.Generic;

namespace VELRITIX.Utility.Common.DocumentationExamples.MessageBoard;

public class GetMessageHistoryExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        var result = new List<MessageBoardHistoryItem>();
        // SendTime uses local DateTime.Now rather than UTC, and each item reads the clock
        // separately, so the second time can be a few ticks later.
        var msgHistoryItem1 = new MessageBoardHistoryItem()
        {
            Title = "title1",
            Body = "body1",
            SendTime = DateTime.Now,
        };
        var msgHistoryItem2 = new MessageBoardHistoryItem()
        {
            Title = "title2",
            Body = "body2",
            SendTime = DateTime.Now,
        };

        result.Add(msgHistoryItem1);
        result.Add(msgHistoryItem2);

        return result;
    }
}
