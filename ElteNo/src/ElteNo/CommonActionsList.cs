using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace ElteNo {
  /// <summary>
  /// A UserControl designed to help the learner during a scenario whenever
  /// he/she/it needs to perform a common event.
  /// </summary>
  public partial class CommonActionsList : GenericUserControl {
    public enum CategorySelection {ABC, ONE23, CUSTOM}
    private CategorySelection currentCategorySelection;

    private Size currentSize = new Size(0, 0);

    private int totalControlsHeight;
    private int lineHeight;
    private int[] CategoryHeights;
    private int minWidth = 175;
    private bool haveVerticalScroll;

    //one commonActionUserControl per category
    private Dictionary<string, commonActionUserControl> CategoryControls =
      new Dictionary<string, commonActionUserControl>();

    /// <summary>
    /// Basic constructor method.
    /// </summary>
    public CommonActionsList(Form parent) : base(parent) {
      InitializeComponent();
      currentCategorySelection = CategorySelection.ABC;
      // Any change to the action list rebuilds the whole layout.
      CommonActionsManager.get().CommonActionsEvent += CommonActionsChanged;
      GenericEventRegister(Event123Btn, ABCbtn, UserBtn);
    }

    /// <summary>
    /// Pass - no additional manikin setup parameters needed in this Plugin
    /// </summary>
    public override void SetupParameters() {
    }

    #region Support methods

    private void CommonActionsChanged(object sender, CommonActionsManager.CommonActionsEventArgs e) {
      buildGUI();
    }

    /// <summary>
    /// Function to build the GUI from the current actions.
    /// </summary>
    public void buildGUI() {
      //retrieving the list of actions we will be displaying
      List<CommonAction> currentList;

      try {
        CommonActionsManager manager = CommonActionsManager.get();
        if (manager != null) {
          currentList = manager.GetSortedList(this.currentCategorySelection);
        } else {
          throw new Exception("ProbableEventList: Can't draw GUI at this time. Manager is null!");
        }
      } catch (Exception ex) {
        throw;
      }

      // Categories are rebuilt from scratch for every change of list or grouping, and keep the
      // order of the sorted list.
      CategoryControls.Clear();

      foreach (CommonAction action in currentList) {
        if (!CategoryControls.ContainsKey(action.selectedCategory)) {
          commonActionUserControl category = new commonActionUserControl(action.selectedCategory);
          // Margins of 8 px on left, right and top are added to each category when it is placed;
          // there is no bottom margin.
          category.Margin = new Padding(8, 8, 8, 0);

          //Making the CategoryControls editable
          category.TabStop = true;
          category.TabIndex = 0;

          CategoryControls.Add(action.selectedCategory, category);
        }

        CategoryControls[action.selectedCategory].addAction(action, OnPerform);
      }

      CategoryHeights = new int[CategoryControls.Count];

      int index = 0;
      foreach (KeyValuePair<string, commonActionUserControl> pair in CategoryControls) {
        // Each pass overwrites lineHeight, so the value kept comes from the last category. It is
        // assumed the same for all.
        lineHeight = pair.Value.ItemHeight;
        // The top margin counts because every control is placed at top + Margin.Top.
        CategoryHeights[index++] = pair.Value.Height + pair.Value.Margin.Top;
      }

      totalControlsHeight = sumOf(new ArraySegment<int>(CategoryHeights, 0, CategoryHeights.Length));

      //so that ResizeCategoryPanel won't skip execution
      currentSize = new Size(0, 0);
      ResizeCategoryPanel();
    }

    /// <summary>
    /// When an action is triggered from a child set of controls, go to main CommonActionsManager
    /// for further processing
    /// </summary>
    public void OnPerform(Object sender, CommonActionsManager.CommonActionsPerformEventArgs e) {
      CommonActionsManager.get().PerformAction(e.theEvent);
    }

    private void ResizeCategoryPanel() {
      // Size unchanged since the last layout: only restore scroll visibility, which can be reset
      // by the panel's Resize and SizeChanged events, both wired to this method.
      if (currentSize == ClientRectangle.Size) {
        backgroundPanel.VerticalScroll.Visible = haveVerticalScroll;
        return;
      }

      //store new size to avoid further execution on panel.Resize event
      currentSize = ClientRectangle.Size;

      //reset the CategoryControlsPanel
      haveVerticalScroll = false;
      backgroundPanel.VerticalScroll.Visible = false;

      Size cSize = backgroundPanel.ClientRectangle.Size;
      // Start with as many columns of at least minWidth (175 px) as fit, and never fewer than one.
      // Example: 400 px gives 2 columns.
      int cols = Math.Max(1, cSize.Width / minWidth);

      int targetHeight = 0;
      if (CategoryHeights != null) {
        targetHeight = minSize(new ArraySegment<int>(CategoryHeights, 0, CategoryHeights.Length), cols);
      }

      // Drop columns while the shorter layout still fits the visible height, or while one column
      // fewer keeps the same tallest column. Fewer columns make each one wider.
      while (cols > 1) {
        int newHeight = 0;
        if (CategoryHeights != null) {
          newHeight = minSize(new ArraySegment<int>(CategoryHeights, 0, CategoryHeights.Length), cols - 1);
        }

        if (newHeight < cSize.Height) {
          // there is enough room in the window to go for one less column of similar height
          targetHeight = newHeight;
          cols--;
        } else if (newHeight == targetHeight) {
          cols--; // good enough, maintain the same height
        } else break;
      }

      int colWidth = cSize.Width / cols;

      int bottomMost = 0;
      CategoryControlsPanel.Width = cSize.Width;

      // classic bin packing algorithm (http://en.wikipedia.org/wiki/Bin_packing_problem)

      CategoryControlsPanel.Controls.Clear();

      // The simple pass runs when the columns fit, or when even an even split plus one extra line
      // per column overflows. Only in between are categories split across columns.
      if (targetHeight <= cSize.Height || (totalControlsHeight + cols * lineHeight) / cols > cSize.Height) {
        #region

        int top = 0;
        int left = 0;
        foreach (KeyValuePair<string, commonActionUserControl> pair in CategoryControls) {
          // Groups never split here. A group that would pass targetHeight starts a new column, and
          // one taller than targetHeight overflows into the scroll region.
          if (top + pair.Value.Height > targetHeight) {
            left++;
            top = 0;
          }
          
          pair.Value.Width = colWidth - pair.Value.Margin.Horizontal;
          pair.Value.Top = top + pair.Value.Margin.Top;
          pair.Value.Left = left * colWidth + pair.Value.Margin.Left;
          
          CategoryControlsPanel.Controls.Add(pair.Value);

          top += pair.Value.TotalHeight;
          bottomMost = top > bottomMost ? top : bottomMost;
        }

        #endregion
      } else {
        #region

        int top = 0;
        int left = 0;

        CategoryControlsPanel.Height = cSize.Height;

        int currentPanelHeight = CategoryControlsPanel.Height;

        foreach (KeyValuePair<string, commonActionUserControl> pair in CategoryControls) {
          // Splitting is attempted only when the whole category would cross the bottom of the
          // current column.
          if (top + pair.Value.Height + pair.Value.Margin.Top > currentPanelHeight) {
            // we do not fit the first one

            List<commonActionUserControl> splitted
              = pair.Value.split(currentPanelHeight - top - pair.Value.Margin.Top);

            // A null split at the top of a column means nothing smaller fits, so it is placed
            // whole. Only when there is room above does it move to the next column and try again.
            if (splitted == null && top > 0) {
              // gone to bottom and no fit, try next column
              if (++left >= cols) break;
              top = 0;

              // and try again to fit in, putting it all at the top
              if (pair.Value.Height + pair.Value.Margin.Top > currentPanelHeight) {
                splitted = pair.Value.split(currentPanelHeight - pair.Value.Margin.Top);
              }
            }

            if (splitted != null) {
              #region

              bool first = true;

              foreach (commonActionUserControl child in splitted) {
                if (first) {
                  // the first one will already fit
                  first = false;

                  child.Width = colWidth - child.Margin.Horizontal;
                  child.Top = top + child.Margin.Top;
                  child.Left = left * colWidth + child.Margin.Left;

                  CategoryControlsPanel.Controls.Add(child);

                  top += child.TotalHeight;
                  bottomMost = top > bottomMost ? top : bottomMost;
                } else {
                  if (top + child.Height + child.Margin.Top > currentPanelHeight) {
                    if (++left >= cols) {
                      break; // out of panel
                    }

                    top = 0;
                  }

                  child.Width = colWidth - child.Margin.Horizontal;
                  child.Top = top + child.Margin.Top;
                  child.Left = left * colWidth + child.Margin.Left;

                  CategoryControlsPanel.Controls.Add(child);

                  top += child.TotalHeight;
                  bottomMost = top > bottomMost ? top : bottomMost;
                }
              }

              continue;

              #endregion
            } else {
              // putting it at the top of the panel didn't work either

              pair.Value.Width = colWidth - pair.Value.Margin.Horizontal;
              pair.Value.Top = top + pair.Value.Margin.Top;
              pair.Value.Left = left * colWidth + pair.Value.Margin.Left;

              CategoryControlsPanel.Controls.Add(pair.Value);


              // An oversized group that did not start at the top of a column still consumes this
              // column, and placement continues in the next one at this group's height.
              if (top > 0) {
                if (++left >= cols) break; // out of panel
              }

              top = pair.Value.TotalHeight;
              bottomMost = top > bottomMost ? top : bottomMost;
            }
          } else {
            // we will fit it at the bottom of the current panel

            pair.Value.Width = colWidth - pair.Value.Margin.Horizontal;
            pair.Value.Top = top + pair.Value.Margin.Top;
            pair.Value.Left = left * colWidth + pair.Value.Margin.Left;

            CategoryControlsPanel.Controls.Add(pair.Value);

            top += pair.Value.TotalHeight;
            bottomMost = top > bottomMost ? top : bottomMost;
          }
        }

        // Running past the last column leaves a partial layout, so it is discarded and the panel
        // shows nothing.
        if (left >= cols) {
          CategoryControlsPanel.Controls.Clear();
        }

        #endregion
      }

      if (bottomMost > cSize.Height) {
        #region vertical scroll is necessary

        CategoryControlsPanel.Height = bottomMost;
        haveVerticalScroll = true;
        backgroundPanel.VerticalScroll.Visible = true;
        CategoryControlsPanel.Width = backgroundPanel.ClientRectangle.Width;

        // recalculate this, since it may be less now
        int newWidth = CategoryControlsPanel.Width / cols;

        // lets try to adapt ourselves into one less row
        foreach (Control c in CategoryControlsPanel.Controls) {
          c.Left = newWidth * ((c.Left - c.Margin.Left) / colWidth) + c.Margin.Left;
          c.Width = newWidth - c.Margin.Horizontal;
        }

        #endregion
      } else {
        CategoryControlsPanel.Height = cSize.Height;
      }
    }

    /// <summary>
    /// Find the minimum height sum of a one dimensional bin packing split in parts.
    /// </summary>
    private static int minSize(ArraySegment<int> items, int parts) {
      if (items.Count == 0 || parts == 0) return 0;
      if (items.Count == 1 || parts == 1) return sumOf(items);
      // With more parts than items, the last item takes a column of its own and the rest get one
      // part fewer.
      if (parts > items.Count) {
        return Math.Max(CommonActionsList.minSize(new ArraySegment<int>(items.Array, items.Offset, items.Count - 1), parts - 1),
                        items.Array[items.Offset + items.Count - 1]);
      }

      int i = items.Count - 1;
      int minSize = Int32.MaxValue;

      for (; i >= parts - 1; i--) {
        int current;
        int left = CommonActionsList.minSize(new ArraySegment<int>(items.Array, items.Offset, i), parts - 1);
        int right = sumOf(new ArraySegment<int>(items.Array, items.Offset + i, items.Count - i));
        current = Math.Max(left, right);

        if (current < minSize) {
          minSize = current;
        }

        // Moving the split further left only makes the right run taller, so once it outgrows the
        // left side no later split can give a smaller maximum.
        if (right > left) break;
      }

      return minSize;
    }

    private static int sumOf(ArraySegment<int> items) {
      int sum = 0;
      for (int i = items.Offset; i < items.Offset + items.Count; i++) {
        sum += items.Array[i];
      }

      return sum;
    }

    #endregion

    #region Event handlers

    private void backgroundPanel_SizeChanged(object sender, EventArgs e) {
      ResizeCategoryPanel();
    }

    private void backgroundPanel_Resize(object sender, EventArgs e) {
      ResizeCategoryPanel();
    }

    private void Event123Btn_Click(object sender, EventArgs e) {
      activate123View();
    }

    private void ABCbtn_Click(object sender, EventArgs e) {
      activateABCView();
    }

    private void UserBtn_Click(object sender, EventArgs e) {
      activateCustomView();
    }
    #endregion

    #region Button action methods

    /// <summary>
    /// Shows the common actions, categorized by ABC.
    /// </summary>
    public void activateABCView() {
      // Each grouping button rebuilds only when the grouping actually changes.
      if (currentCategorySelection != CategorySelection.ABC) {
        currentCategorySelection = CategorySelection.ABC;
        buildGUI();
      }
    }

    /// <summary>
    /// Shows the common actions, catogorized by 123.
    /// </summary>
    public void activate123View() {
      if (currentCategorySelection != CategorySelection.ONE23) {
        currentCategorySelection = CategorySelection.ONE23;
        buildGUI();
      }
    }

    /// <summary>
    /// Shows the common actions, in a layout designed by the user.
    /// </summary>
    public void activateCustomView() {
      if (currentCategorySelection != CategorySelection.CUSTOM) {
        currentCategorySelection = CategorySelection.CUSTOM;
        buildGUI();
      }
    }
    #endregion

    private void CommonActionsList_UndockedEvent(object sender, EventArgs e) {
      // Undocking changes the available area, so the cache is cleared to force a full layout.
      currentSize = new Size(0, 0);
      ResizeCategoryPanel();
    }
  }
}
