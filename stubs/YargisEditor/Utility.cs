// Stand-in for the maker's editor library (YargisEditor.UI.Utility), which cannot be had: the one
// PropertyGrid extension that MainForm calls.
using System.Windows.Forms;

namespace YargisEditor.UI.Utility
{
    public static class PropertyGridExtensions
    {
        /// <summary>
        /// Finds the first property item, at any depth under the grid's root item, whose label
        /// equals the given one; null when there is none.
        /// </summary>
        public static GridItem GetPropertyByLabel(this PropertyGrid grid, string label)
        {
            GridItem root = grid.SelectedGridItem;
            if (root == null)
                return null;

            while (root.Parent != null)
                root = root.Parent;

            return FindByLabel(root.GridItems, label);
        }

        private static GridItem FindByLabel(GridItemCollection items, string label)
        {
            foreach (GridItem item in items)
            {
                if (item.GridItemType == GridItemType.Property && item.Label == label)
                    return item;

                GridItem found = FindByLabel(item.GridItems, label);
                if (found != null)
                    return found;
            }

            return null;
        }
    }
}
