/*
 * Shown runs the action on the calling thread while a 100 ms WinForms timer looks for open forms
 * of type MessageBoxForm. For each one, it reads the private msgbox_text field and then closes the
 * box. The timer ticks only while a message loop pumps, such as the one inside a modal message
 * box. Texts are returned in the order the boxes were closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SelviNix.Tests
{
    /// <summary>Runs code that may show message boxes, closes them and returns their texts.</summary>
    public static class Dialogs
    {
        public static List<string> Shown(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
