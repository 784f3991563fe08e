/*
 * Records which kind of feedback form was sent and when.
 */
using System;

namespace LorbeRel.Core.Models.HelpDesk
{
    public class FeedbackSentHistoryEntry
    {
        public FeedbackFormTypes Type { get; set; }

        public DateTime Date { get; set; }
    }
}
