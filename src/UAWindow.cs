/*
 * Wraps a top-level UI Automation window as the root of a node tree and searches it along a path
 * of control type ids. Find splits the path rule on '|' and walks down the tree, descending only
 * into children whose control type id equals the next path element, and tests the rules only on
 * nodes reached at the last element. Matches are collected until the requested occurrence is
 * reached, and then the walk unwinds. As the walk leaves them, tree views get their selection and
 * tree items their expansion put back, since the walk can change both.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Collections.Generic;
using System.Linq;

using R = AutoMate.Resources.Accessibility.R;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal class UAWindow : UANode, IWindow
    {
        public static UAWindow FromHandle(IntPtr hwnd, AccessibilityEngine engine)
        {
            // Handles the toolkit does not accept as windows raise AccessibilityException instead
            // of producing a node.
            if (!WindowsUIAutomationToolkit.Toolkit.IsValidWindow(hwnd)) throw
                new AccessibilityException(R.UnsupportedWindow);

            AutomationElement ae = AutomationElement.FromHandle(hwnd);
            return new UAWindow(ae, hwnd, engine);
        }

        private string m_Title = string.Empty;

        /// <summary>
        /// Root constructor: with no window or parent passed to the base, Window resolves to this
        /// instance through its override.
        /// </summary>
        private UAWindow(AutomationElement ae, IntPtr handle, AccessibilityEngine engine) : base(null, ae, null)
        {
            Handle = handle;
            SupportedEngines = engine;

            // The title comes from a title bar child when one exists, otherwise from the element's
            // own Name.
            UATitleBar titleBar = Children.FirstOrDefault(c => c is UATitleBar) as UATitleBar;
            if (titleBar != null)
            {
                m_Title = titleBar.Name;
            }
            else
            {
                m_Title = AE.Current.Name;
            }
        }

        /// <summary>
        /// Unlike the private constructor, this one leaves Handle and SupportedEngines at their
        /// default values.
        /// </summary>
        public UAWindow(UAWindow window, AutomationElement ae, INode parent)
            : base(window, ae, parent)
        {
            UATitleBar titleBar = Children.FirstOrDefault(c => c is UATitleBar) as UATitleBar;
            if (titleBar != null)
            {
                m_Title = titleBar.Name;
            }
            else
            {
                m_Title = AE.Current.Name;
            }
        }

        /// <summary>
        /// Counts the matching elements along the control type path until the given element is reached
        /// </summary>
        /// <returns>A bool indicating whether the element was found</returns>
        internal Boolean FindOccurence(UANode node, AutomationElement element, IEnumerable<PropertyMatchRule> rules, bool matchHidden, List<string> paths, ref int matchingNumber)
        {
            // Only at the last path element is a node tested against the rules; each match raises
            // matchingNumber, so when the target element is reached it holds the target's position
            // among matches in walk order.
            if ((paths.Count == 1) && (node.Matches(rules)))
            {
                matchingNumber++;
                if (node.AE == element)
                    return true;
            }
            if ((node.IsVisible || matchHidden) && paths.Count > 1 && node.AE.Current.ControlType.Id.ToString() == paths[0])
            {
                paths.RemoveAt(0);
                ITreeItem currentTreeItem = null;
                if (node is ITreeView) {
                    currentTreeItem = ((ITreeView)node).SelectedItem;
                }
                foreach (UANode child in node.Children)
                {
                    if (child.AE.Current.ControlType.Id.ToString() == paths[0])
                    {
                        // Each child gets its own copy of the remaining path so sibling branches
                        // start from the same point.
                        if (FindOccurence(child, element, rules, matchHidden, new List<string>(paths), ref matchingNumber) == true)
                        {   
                            if (node is ITreeView) {
                                ((ITreeView)node).SelectedItem = currentTreeItem;
                            }
                            return true;
                        }
                    }
                    if (child is ITreeItem)
                    {
                        ((ITreeItem)child).RestoreExpansionState();
                    }
                }
                if (node is ITreeView) {
                    ((ITreeView)node).SelectedItem = currentTreeItem;
                }
            }
            return false;
        }

        #region IWindow Implementation

        public INode GetAtScreenCoords(int x, int y)
        {
            // UI Automation returns whatever element lies at that screen point, which need not
            // belong to this window; the node is created with this window and a null parent.
            return UANode.Create(this, AutomationElement.FromPoint(new System.Windows.Point(x, y)), null);
        }

        public string Title { get { return m_Title; } }
        public string Class { get { return WinAPI.GetWindowClass(Handle); } }
        public IntPtr Handle { get; private set; }
        public AccessibilityEngine SupportedEngines { get; private set; }

        #endregion

        #region INode Implementation

        public override IWindow Window { get { return this; } }
        public override IEnumerable<INode> Children { get { return UANode.EnumerateChildren(this, this); } }
        public override string Description { get { return R.Window; } }

        public override IEnumerable<INode> Find(IEnumerable<PropertyMatchRule> rules, SearchDelegate searchDelegate, bool matchHidden)
        {
            // Example: occurrence "3" makes the search stop at the third match and return only
            // that one; without an occurrence rule the limit stays 1, so at most the first match
            // is kept.
            int matchingNumber = 1;
            List<INode> matches = new List<INode>();
            var pathRule = rules.FirstOrDefault(p => p.Name == PathProperty);
            var occurrenceRule = rules.FirstOrDefault(p => p.Name == OccurrenceProperty);
            if (occurrenceRule != null) {
                Int32.TryParse(occurrenceRule.Value, out matchingNumber);
            }
            // Without a path rule nothing is searched and the result is empty.
            if (pathRule != null)
            {
                // The top-level call hands over this list itself; the window's own control type
                // must equal the first element for the walk to go deeper.
                var paths = pathRule.Value.Split('|').ToList();
                try
                {
                    Find(this, matches, rules, searchDelegate, matchHidden, paths, matchingNumber);
                }
                catch (AbortSearchException)
                {
                    // A search delegate that rejects any node aborts the whole search, giving an
                    // empty result.
                    return new List<INode>();
                }
            }
            // With an occurrence rule only the requested match is kept; fewer matches give none.
            if (occurrenceRule != null && matches.Count < matchingNumber)
                return new List<INode>();
            if(occurrenceRule != null && matches.Count > 1)
                return new List<INode>(){ matches[matchingNumber-1]};
            return matches;
        }

        private bool Find(UANode node, IList<INode> matchList, IEnumerable<PropertyMatchRule> rules, SearchDelegate searchDelegate, bool matchHidden, List<string> paths, int occurrence)
        {
            if (searchDelegate != null && !searchDelegate(node)) throw new AbortSearchException();
            // A match that reaches the occurrence limit returns whether it is a tree item, which
            // tells the caller to restore that item's expansion.
            if ((paths.Count == 1) && (node.Matches(rules)))
            {
                matchList.Add(node);
                if (matchList.Count >= occurrence)
                    return node is ITreeItem;
            }
            if ((node.IsVisible || matchHidden) && paths.Count > 1 && node.AE.Current.ControlType.Id.ToString() == paths[0])
            {
                paths.RemoveAt(0);
                ITreeItem currentTreeItem = null;
                if (node is ITreeView) {
                    currentTreeItem = ((ITreeView)node).SelectedItem;
                }
                foreach (UANode child in node.Children)
                {
                    ITreeItem originalSelectedTreeItem = null;
                    if (child is ITreeView){
                        originalSelectedTreeItem = ((ITreeView)child).SelectedItem;
                    }

                    if (child.AE.Current.ControlType.Id.ToString() == paths[0])
                    {
                        var success = Find(child, matchList, rules, searchDelegate, matchHidden, new List<string>(paths), occurrence);
                        // Once the limit is reached the child's state is restored and false is
                        // returned at each level, unwinding the walk without scanning further
                        // siblings.
                        if(matchList.Count >= occurrence)
                        {
                            if (child is ITreeView) {
                                ((ITreeView)child).SelectedItem = originalSelectedTreeItem;
                            } else if (success && child is ITreeItem && !(child is IShowable)) {
                                ((ITreeItem)child).RestoreExpansionState();
                            }
                            return false;
                        }
                    }
                    
                    // Each child is restored after it is considered, before the next sibling,
                    // except showable items, whose expansion is left as it is.
                    if (child is ITreeItem && !(child is IShowable))
                    {
                        ((ITreeItem)child).RestoreExpansionState();
                    } else if (child is ITreeView) {
                        ((ITreeView)child).SelectedItem = originalSelectedTreeItem;
                    }
                }
                // After all children are scanned the node itself is restored the same way.
                if (node is ITreeView) {
                    ((ITreeView)node).SelectedItem = currentTreeItem;
                } else if (node is ITreeItem && !(node is IShowable)) {
                    ((ITreeItem)node).RestoreExpansionState();
                }
            }
            return false;
        }

        #endregion
    }
}
