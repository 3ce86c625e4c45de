namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    using R = Resources.Accessibility.R;
    /// <summary>
    /// Represents TitleBar elements; the window reads its title from this node's name.
    /// </summary>
    class UATitleBar : UANode
    {
        public UATitleBar(UAWindow window, System.Windows.Automation.AutomationElement ae, INode parent)
          : base(window, ae, parent)
        {
        }

        public override string Description
        {
            get
            {
                return R.TitleBar;
            }
        }
    }
}
