/*
 * Builds a dialog where the user picks one notification option from a caller-supplied id-to-label
 * dictionary and chooses whether to follow anonymously. The caller passes the choices and a
 * callback to the constructor. It may also preset SelectedOption and IsAnonymously before showing
 * the dialog, and OnCreateDialog turns those into a checked radio button and checkbox. On Follow,
 * the current selections are written back to both properties and then handed to the callback.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Support.V4.App;

namespace EvdeVia.Fragments
{
    public class FollowDialogFragment : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// Receives the chosen option key and the anonymous flag. It is null after the
        /// parameterless constructor, and then Follow only stores the values.
        /// </summary>
        private readonly Action<int, bool> positiveAction;
        private RadioGroup radioGroup;
        public int SelectedOption { get; set; }

        public bool IsAnonymously { get; set; }

        /// <summary>
        /// Keys double as radio button view ids and are what Follow reports back; values are the
        /// visible labels. Unless the two-argument constructor replaces this empty default, no
        /// buttons are shown.
        /// </summary>
        Dictionary<int, string> followChoices = new Dictionary<int, string>();
        
        /// <summary>
        /// Android re-creates fragments through this constructor, so a restored dialog has no
        /// callback and no choices.
        /// </summary>
        public FollowDialogFragment()
        {
        }

        public FollowDialogFragment(Action<int, bool> positiveAction, Dictionary<int, string> followChoices)
        {
            this.positiveAction = positiveAction;
            this.followChoices = followChoices;
        }

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle p0)
        {
            var b = new AlertDialog.Builder(Activity);

            var ll = new LinearLayout(Activity);
            ll.SetBackgroundColor(Color.White);
            ll.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
            ll.SetPadding(10, 10, 10, 10);
            ll.Orientation = Orientation.Vertical;

            var notificationTextView = new TextView(Activity) {Text = "Receive notifications:"};
            notificationTextView.SetTextColor(Color.Black);
            ll.AddView(notificationTextView, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

            // RadioGroup to display list of follow options
            radioGroup = new RadioGroup(Activity);
            radioGroup.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            ll.AddView(radioGroup);
            
            // Create radioGroup buttons
            foreach (var choice in followChoices)
            {
                var rb = new RadioButton(Activity);
                rb.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                rb.Text = choice.Value;
                rb.Id = choice.Key;
                rb.SetTextColor(Color.Black);

                // Example: with choices {1, 2} and SelectedOption 2, only the second button starts
                // checked. A value that matches no key leaves the group unchecked.
                if (SelectedOption == choice.Key)
                {
                    rb.Checked = true;
                }

                radioGroup.AddView(rb);
            }

            // Is anonymously
            var isAnonymousCheckBox = new CheckBox(Activity);
            isAnonymousCheckBox.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            isAnonymousCheckBox.Text = "Follow anonymously";
            isAnonymousCheckBox.SetTextColor(Color.Black);
            isAnonymousCheckBox.Checked = IsAnonymously;
            ll.AddView(isAnonymousCheckBox);

            // Wrapping the whole layout lets a long list of choices scroll inside the dialog.
            var scrollView = new ScrollView(Activity);
            scrollView.AddView(ll);

            b.SetView(scrollView)
                .SetTitle("Follow options")
                .SetPositiveButton("Follow", (sender, args) =>
                {
                    // Each button's id is its key, so this yields the chosen key directly, or -1
                    // when no button is checked.
                    SelectedOption = radioGroup.CheckedRadioButtonId;
                    IsAnonymously = isAnonymousCheckBox.Checked;

                    if (positiveAction != null)
                    {
                        positiveAction(SelectedOption, IsAnonymously);
                    }
                    Dismiss();
                })
                .SetNegativeButton("Cancel", (o, eventArgs) =>
                {
                    Dismiss();
                });

            return b.Create();
        }
    }
}
