using System;
using System.Collections.Generic;
using Controller;

namespace uLUUI
{
    /// <summary>
    /// Builds a one- or two-button dialog and shows it through Controller.DialogController.
    /// </summary>
    public class uLUUIDialogBuilder
    {
        private string title;
        private string body;
        private readonly List<string> labels = new List<string>();
        private readonly List<Action> actions = new List<Action>();

        public uLUUIDialogBuilder SetTitle(string title)
        {
            this.title = title;
            return this;
        }

        public uLUUIDialogBuilder SetBody(string body)
        {
            this.body = body;
            return this;
        }

        /// <summary>
        /// The dialogs of DialogController place their buttons themselves.
        /// </summary>
        public uLUUIDialogBuilder SetHorizontalButtonStyle()
        {
            return this;
        }

        public uLUUIDialogBuilder AddButton(string label, Func<bool> onClick)
        {
            return AddButton(label, onClick, false, null);
        }

        /// <summary>
        /// The dialog closes when onClick returns true, unless keepOpen; after then runs.
        /// </summary>
        public uLUUIDialogBuilder AddButton(string label, Func<bool> onClick, bool keepOpen, Action after)
        {
            labels.Add(label);
            actions.Add(() => {
                if (!onClick() || keepOpen) return;
                // Closes as DialogController's own dialogs do, giving the game input back.
                Singleton<DialogController>.Instance.DeactiveScreen();
                Singleton<DialogController>.Instance.HideAndVanishDialog();
                if (after != null) after();
            });
            return this;
        }

        public uLUUIDialogBuilder AddCancelButton(string label)
        {
            return AddButton(label, () => true);
        }

        public void Build()
        {
            var dc = Singleton<DialogController>.Instance;
            var text = title == null ? body : title + "\n" + body;
            if (labels.Count == 1) {
                dc.ShowYesDialog(text, labels[0], actions[0]);
            } else {
                dc.ShowYesNoDialog(text, labels[0], actions[0], labels[1], actions[1]);
            }
        }
    }

    /// <summary>
    /// Prefab path of the uGUI dialog; the dialogs come from DialogController's prefabs instead.
    /// </summary>
    public static class uLUUIDialog
    {
        public static string ResourcePath;
    }

    public static class uLUUIDialogButton
    {
        public static string PrefabPath;
    }
}
