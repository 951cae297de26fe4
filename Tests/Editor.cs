using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The editor's forms share one message loop, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MSXSpriteEditor.Tests
{
    /// <summary>
    /// Opens the real main window under the test's display and reaches its private members the
    /// way the designer's wiring does.
    /// </summary>
    static class Editor
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static EditSprite Open()
        {
            var form = new EditSprite();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(this object target, string name)
        {
            var type = target.GetType();
            var field = type.GetField(name, Any);
            return (T)(field != null ? field.GetValue(target) : type.GetProperty(name, Any).GetValue(target));
        }

        public static void Set(this object target, string name, object value)
        {
            var type = target.GetType();
            var field = type.GetField(name, Any);
            if (field != null)
                field.SetValue(target, value);
            else
                type.GetProperty(name, Any).SetValue(target, value);
        }

        public static object Call(this object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, Any).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Runs act on the next modal window (a dialog or a message box) once it is open; act must
        /// close it. Disposing the timer stops the wait when no window came.
        /// </summary>
        public static Timer WhenDialogShows(Action<Form> act)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                act(dialog);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Runs a handler as its control's event would, with the control as sender.
        /// </summary>
        public static object Raise(this EditSprite form, string handler, string control, EventArgs args = null)
        {
            return form.Call(handler, control == null ? null : form.Get<object>(control), args ?? EventArgs.Empty);
        }
    }
}
