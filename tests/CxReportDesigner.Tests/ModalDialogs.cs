using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CxReportDesigner.Tests
{
    /// <summary>
    /// 操作模态对话框（ShowDialog、MessageBox）：在其打开期间由定时器找到并处理它
    /// </summary>
    public static class ModalDialogs
    {
        /// <summary>
        /// 下一个满足条件的可见窗体出现后执行 action（约 5 秒内未出现则放弃）；返回的定时器可提前停止等待
        /// </summary>
        public static Timer OnOpen(Func<Form, bool> match, Action<Form> action)
        {
            int ticks = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null && ++ticks < 100) return;
                timer.Stop();
                timer.Dispose();
                if (form != null) action(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// 下一个消息框出现后记下它的文字并以 result 关闭；返回取该文字并停止等待的函数（未出现时为 null）
        /// </summary>
        public static Func<string> AnswerMessageBox(DialogResult result = DialogResult.OK)
        {
            string text = null;
            Timer timer = OnOpen(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                f.DialogResult = result;
            });
            return () =>
            {
                timer.Stop();
                return text;
            };
        }
    }
}
