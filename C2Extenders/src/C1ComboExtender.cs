/*
 * Static helpers for a C1Combo drop-down. ShowData binds an ArrayList, shows the Id column hidden
 * and the caller's columns visible, sizes the drop-down and picks a default row. It then attaches
 * focus and key handlers. Those handlers are static and shared by every combo, and each one works
 * only through its sender. GetIntByValue reads the selection back as an int, with int.MinValue
 * meaning no usable value, and SetText writes one text into several combos.
 */
namespace C2Extenders {

    using System;
    using System.Windows.Forms;
	using System.Collections;
	using C1.Win.C1List ;

	public class C1ComboExtender {
		/// <summary>
		/// Private constructor, so the class is used only through its static members.
		/// </summary>
		private C1ComboExtender() {
		}

        /// <summary>
        /// 用数据库数据对C1List.C1Combo 进行初始化
        /// </summary>
        /// <param name="combo">C1Combo 下拉列表</param>
        /// <param name="data">数据库数据</param>
        /// <param name="displayMember">绑定名称</param>
        /// <param name="columnsDef">列定义、中文名、属性字段</param>
        /// <param name="id">显示的ID</param>
        /// <param name="userFriendly">是否当读取的时候按照Enter进入下一个输入（适用于Combo用户只用Combo取数据的时候）</param>
        public static void ShowData(C1Combo combo, ArrayList data, string displayMember, string[,] columnsDef, int id,bool userFriendly)
		{
			// Layout changes are made between BeginInit and the EndInit below. The default
			// selection is set only after EndInit.
			combo.BeginInit();

			combo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList ;
			combo.ExtendRightColumn = true;
			combo.AllowColMove = false;
			// 绑定数据
			combo.DataSource = data;
			// With an empty list only the text is cleared: no columns are set up and no default is
			// selected. The key handlers are still attached further down.
			if(data.Count == 0){
				combo.Text = string.Empty;
			}
			else{
				combo.DisplayMember = displayMember;
				// A ValueMember the caller already set is kept. Otherwise "Id" is used, the same
				// field bound to column 0.
				if (combo.ValueMember.Length == 0) {
					combo.ValueMember = "Id" ;
				}
				//列出Id
				combo.Columns[0].DataField = "Id";
				combo.Columns[0].Caption = "Id";
				// A null Tag marks a column that the display loop below hides. Columns from
				// columnsDef get Tag true and stay visible.
				combo.Columns[0].Tag = null ;
				//列出Name
				for(int i = 0;i<=columnsDef.GetUpperBound(0);i++){
					// Each columnsDef row gives a data field at [i,0] and a caption at [i,1], and
					// fills column i+1 because column 0 holds Id. For example, two rows fill
					// columns 1 and 2. A missing column is created and added.
					C1.Win.C1List.C1DataColumn dataColumn = combo.Columns[i+1];
					if(dataColumn == null){
						dataColumn = new C1.Win.C1List.C1DataColumn() ;
						combo.Columns.Add(dataColumn);
					}
					dataColumn.DataField = columnsDef[i,0];
					dataColumn.Caption = columnsDef[i,1];
					dataColumn.Tag = true ;
				}
                // Start width is 10 plus the scrollbar width, and each visible column's auto-sized
                // width is added. With a 17-wide scrollbar and columns of 40 and 120, the total is
                // 187.
                int dropdownWidth = 10 + combo.VScrollBar.Width;
                // 设置每列列属性
                foreach (C1.Win.C1List.C1DisplayColumn gridCol in combo.Splits[0].DisplayColumns)
                {
                    if (gridCol.DataColumn.Tag == null)
                    {
                        gridCol.Visible = false;
                    }
                    else
                    {
                        gridCol.Visible = true;
                        gridCol.HeadingStyle.HorizontalAlignment = AlignHorzEnum.Near;
                        // Alignment follows the runtime type name of the column's current value.
                        // Int32 is right-aligned, Boolean is centred and drawn as a checkbox, and
                        // any other type is left-aligned.
                        switch (gridCol.DataColumn.Value.GetType().Name)
                        {
                            case "Int32":
                                gridCol.Style.HorizontalAlignment = AlignHorzEnum.Far;
                                break;
                            case "Boolean":
                                gridCol.Style.HorizontalAlignment = AlignHorzEnum.Center;
                                gridCol.DataColumn.ValueItems.Presentation = PresentationEnum.CheckBox;
                                break;
                            default:
                                gridCol.Style.HorizontalAlignment = AlignHorzEnum.Near;
                                break;
                        }
                        // 自动调整所有列宽
                        gridCol.AutoSize();
                        dropdownWidth += gridCol.Width;
                    }
                }
                // 设置下拉列表宽度
                if (dropdownWidth > combo.Width && combo.DropDownWidth == 0)
                {
                    // The drop-down is widened only when the summed width exceeds the combo and
                    // the caller left DropDownWidth at 0.
                    combo.DropDownWidth = dropdownWidth;
                }
			}
			combo.EndInit();

            // 设置默认值
            if (data.Count > 0)
            {
                combo.SelectedValue = id;
                // When id matches no row, SelectedValue stays null, so the first row is selected
                // instead.
                if (combo.SelectedValue == null)
                {
                    combo.SelectedIndex = 0;
                }
            }

            #region 用户体验设置
            // Handlers of an earlier call are removed first, so calling ShowData twice on one combo
            // does not attach them again.
            combo.GotFocus -= new EventHandler(combo_GotFocus);
            // Every handler is detached before attaching, so a second ShowData call on the same
            // combo adds no duplicates.
            combo.KeyDown -= new KeyEventHandler(combo_KeyDown);
            combo.KeyDown -= new KeyEventHandler(combo_KeyDownApps);
            if (userFriendly)
            {
                // 下面两个设置，如果用户只用Combo读取数据的话，可以大大提高使用速度
                combo.GotFocus += new EventHandler(combo_GotFocus);
                combo.KeyDown +=new KeyEventHandler(combo_KeyDown);
            }
            // 按了Apps键的时候切换下拉列表
            combo.KeyDown += new KeyEventHandler(combo_KeyDownApps);

            #endregion
        }

        /// <summary>
        /// 得到焦点自动下拉列表
        /// </summary>
        static void combo_GotFocus(Object sender, System.EventArgs e)
        {
            C1.Win.C1List.C1Combo c1Combo = sender as C1.Win.C1List.C1Combo;
            // Opens the list on focus unless the combo is ReadOnly.
            if (!c1Combo.ReadOnly)
            {
                // 只有在用户只用Combo读取数据的时候才有意义
                c1Combo.OpenCombo();
            }
        }

        /// <summary>
        /// 按下Enter键跳到下一个控件
        /// </summary>
        static void combo_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Control ctl = sender as Control;
                Control topLevelControl = ctl.TopLevelControl;
                // The search starts from the top-level control, so the whole form is searched. It
                // moves forward over tab stops only, includes nested controls and wraps at the
                // end.
                topLevelControl.SelectNextControl(ctl, true, true, true, true);
                return;
            }
        }

        /// <summary>
        /// 当不是在ReadOnly状态下用Apps键（没有Alt）
        /// </summary>
        static void combo_KeyDownApps(Object sender, KeyEventArgs e)
        {
            C1.Win.C1List.C1Combo c1Combo = sender as C1.Win.C1List.C1Combo;
            if (e.KeyCode == Keys.Apps && c1Combo != null && !c1Combo.ReadOnly)
            {
                // The Apps key toggles the list: close if open, otherwise open.
                if (c1Combo.DroppedDown)
                {
                    c1Combo.CloseCombo();
                }
                else
                {
                    // 显示下拉列表
                    c1Combo.OpenCombo();
                    c1Combo.OpenCombo();
                }
                return;
            }
        }

        /// <summary>
        /// Combo的SelectedText属性有问题，提供这个方法给SelectedIndexChanged方法
        /// </summary>
        public static void SetText(C1.Win.C1List.C1Combo[] comboArray,string text)
        {
            // A null array does nothing; otherwise every combo gets the same text.
            if (comboArray != null)
            {
                foreach (C1.Win.C1List.C1Combo cbo in comboArray)
                {
                    cbo.Text = text;
                }
            }
        }

        /// <summary>
        /// 得到当前的值
        /// </summary>
        public static int GetIntByValue(C1.Win.C1List.C1Combo combo)
        {
            try
            {
                // int.MinValue is returned both when nothing is selected and when conversion
                // throws, so callers cannot tell these apart. For example, a SelectedValue of
                // "abc" throws a FormatException, which is caught and returns MinValue.
                return combo.SelectedValue == null ? int.MinValue : Convert.ToInt32(combo.SelectedValue);
            }
            catch
            {
                return int.MinValue;
            }
        }


	}
}
