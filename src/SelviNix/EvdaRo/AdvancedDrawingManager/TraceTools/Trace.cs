/*
 * Keeps a static in-memory list of timestamped messages and shows it in a modal window. The list
 * has no size limit and only empties through Clear.
 */
using System;
using System.Collections.Generic;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.TraceTools
{
    public class TraceMessage
    {
        private DateTime _Time;
        private string _Message = "";

        public TraceMessage(string message, DateTime time)
        {
            _Message = message;
            _Time = time;
        }
        public TraceMessage(string message) : this(message, DateTime.Now)
        {
            
        }

        public string Message
        {
            get { return _Message; }
        }

        public DateTime Time
        {
            get { return _Time; }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", _Time.ToString(), _Message);
        }
    }
    /// <summary>
    /// Static-only; the private constructor stops instances from being created.
    /// </summary>
    public class Trace
    {
        private static List<TraceMessage> _Messages = new List<TraceMessage>();
        
        private Trace()
        {
            
        }

        /// <summary>
        /// Returns the live list, so callers can change the log directly.
        /// </summary>
        public static List<TraceMessage> Messages
        {
            get { return _Messages; }
        }

        public static void Add(string mes)
        {
            _Messages.Add(new TraceMessage(mes));
        }
        public static void Clear()
        {
            _Messages.Clear();
        }
        /// <summary>
        /// Each message is shown as one line from ToString, "time: message", and the window is
        /// disposed after it closes.
        /// </summary>
        public static void Show()
        {
            TraceWindow tw = new TraceWindow();
            foreach (TraceMessage messageInfo in _Messages)
            {
                tw.AddItem(messageInfo.ToString());
            }
            tw.ShowDialog();            
            tw.Dispose();
        }
    }
}
