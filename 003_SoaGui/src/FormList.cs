/*
 * Shows a list of entities, ArchiMate elements or plain objects so the user can tick a subset,
 * optionally as a read-only grid, then close with a choice. A constructor records the input and
 * the runtime type of its first element; FormList_Load uses that type to fill the checked list and
 * the grid and to set the caption and buttons. The caller reads the outcome after the form closes:
 * the ticked items, collected by collectUserSelected, plus flags for which button was pressed and
 * the cancel check. In non-modal delete mode the done button deletes the ticked entities and tells
 * the owning form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using SoaScapeLib;

namespace SoaGui
{

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public partial class FormList : FormRoot
	{
		/// <summary>
		/// Runtime type of the first input element; every branch that picks the list, grid, caption
		/// or mail-to button compares against it.
		/// </summary>
		private Type m_typeListEntity;

		private Entity m_entityOfConcern;                 
                                                          // for when you want to compute something from all entities:

		private List<SoaScapeLib.Entity> m_selectedEntities = new List<SoaScapeLib.Entity>();       // actuall user selection
		/// <summary>
		/// All entities to display; the type-based branches expect only one of this list,
		/// m_archiElements and m_objects to be filled.
		/// </summary>
		List<Entity> m_entities;                          // all entities passed as input
		                                                  // when typeof == AdminEntity then there is action button
		private ArchiMateExchange.ArchiElement      m_archiElementOfConcern;              // for when you want to compute something from all archi elements

		/// <summary>
		/// Starts empty and is replaced wholesale by collectUserSelected, so the getter never
		/// returns null even when nothing was collected.
		/// </summary>
		private List<ArchiMateExchange.ArchiElement> m_selectedArchiElements = new List<ArchiMateExchange.ArchiElement>();    // actual user selection
		List<ArchiMateExchange.ArchiElement>  m_archiElements;   // all elements passed as input
			
		List<object> m_selectedObjects = new List<object>();       // actuall user selection, general
		List<object> m_objects;                           // generic entries, general

		/// <summary>
		/// Label for the layout button while the grid is showing; both the ArchiMate constructor
		/// and the entity constructor with view flags overwrite it.
		/// </summary>
		string      m_buttonText2 = "SHOW AS A MAILING LIST";
		string      m_info;
		bool        m_showGrid  = true;
		bool        m_showList  = true;
		bool        m_checksEnabled = true;

		bool	    m_resizing;
		string      m_caption = "";

		public List<Entity> SelectedEntities
		{
			get
			{
				return m_selectedEntities;
			}
		}

		/// <summary>
		/// Reflects the "Cancel Remaining" box, which stays hidden until ShowCancelAll is called.
		/// </summary>
		public bool CancelTheRest => checkCancelAll.Checked;
        
        public List<ArchiMateExchange.ArchiElement> SelectedArchiElements
		{
			get
			{
				return m_selectedArchiElements;
			}
		}

		public List<object> SelectedObjects
		{
			get
			{
				return m_selectedObjects;
			}
		}
		public bool BrowseOneSelected { get; private set; }
		public bool BrowseTwoSelected { get; private set; }
		


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowGrid
		{
			get
			{
				return m_showGrid;
			}
			set
			{
				m_showGrid = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowList
		{
			get
			{
				return m_showList;
			}
			set
			{
				m_showList = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string InfoText
		{
			get
			{
				return m_info;
			}
			set
			{
				m_info = value;
			}
		}

		public bool ProcessSelected { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Image EntityIcon
		{
			get
			{
				return m_image;
			}
			set
			{
				m_image = value;
			}
		}
		
		Image m_image = null;

		#region CONSTRUCTORS AND PUBLIC METHODS

		public FormList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Leaves m_showList and m_showGrid at their defaults of true, so the form opens in list
		/// mode with the switch-to-grid button visible.
		/// </summary>
		public FormList(Entity entityOfConcern, List<Entity> entities, string caption, string info, Image image = null)
        {
			if (entities == null || entities.Count == 0)
			{
				throw new Exception("Internal error! FormList(...) invoked with an empty list!");
			}

			m_entityOfConcern  = entityOfConcern;
			m_entities = entities;

			// Only the first element's type is taken, so the branches later assume the list holds
			// one kind of item.
			m_typeListEntity = m_entities[0].GetType();

            m_caption   = caption;
            m_info      = info;
			m_image     = image;

			InitializeComponent();
		}
		
		/// <summary>
		/// Throws on an empty list or when both views are off, since the form would then have
		/// nothing to show.
		/// </summary>
		public FormList(Entity entityOfConcern, List<Entity> entities, string caption, bool showList = true, bool showGrid = true, Image image = null, bool checksEnabled = true)
		{
			if (entities == null || entities.Count == 0)
			{
				throw new Exception("Internal error! FormList(...) invoked with an empty list!");
			}

			if ( !showList && !showGrid )
			{
				throw new Exception("Internal error! FormList(...) invoked with showing neither list nor grid!");
			}

			m_entityOfConcern  = entityOfConcern;
			m_entities = entities;

			m_typeListEntity = m_entities[0].GetType();

			m_showList      = showList;
			m_showGrid      = showGrid;
			m_image			= image;
			m_checksEnabled = checksEnabled;

			InitializeComponent();

			m_caption       = caption;
			
			// if we show a list we need to offer to show a grid, and the other way around:

			m_buttonText2   = "SHOW AS A LIST";

			// Has to run after InitializeComponent, which attaches this handler; removing it
			// earlier would do nothing and the designer would attach it afterwards anyway.
			if (!m_checksEnabled)
			{
				listEntities.ItemCheck -= new ItemCheckEventHandler(listEntities_ItemCheck);
			}
		}

		public FormList(List<ArchiMateExchange.ArchiElement> elements, string caption)
		{
			if (elements == null || elements.Count == 0)
			{
				throw new Exception("Internal error! FormList(...) invoked with an empty list!");
			}

			m_archiElements = elements;
			m_typeListEntity  = m_archiElements[0].GetType();

            m_caption       = caption;

			m_buttonText2   = "SHOW AS A LIST";

			InitializeComponent();
		}

		/// <summary>
		/// For arbitrary objects, shown only as a checked list, so the layout button stays hidden.
		/// </summary>
		public FormList(string caption, List<object> elements)
		{
			if (elements == null || elements.Count == 0)
			{
				throw new Exception("Internal error! FormList(...) invoked with an empty list!");
			}

			m_objects			= elements;
			m_typeListEntity	= m_objects[0].GetType();
			 
			m_caption			= caption;
			
			m_showList = true;     // we show a list
            m_showGrid = false;    // we never show a grid

			InitializeComponent();
		}

		/// <summary>
		/// A blank or whitespace caption keeps the designer text "Cancel Remaining ...".
		/// </summary>
		public void ShowCancelAll(string checkCaption = "")
		{
			checkCancelAll.Visible = true;
			if (!string.IsNullOrWhiteSpace(checkCaption))
			{
				checkCancelAll.Text = checkCaption;
			}
		}

		/// <summary>
		/// With doDelete true and the default text the button reads "Done (delete selected)"; the
		/// flag decides whether buttonDone_Click deletes the selection.
		/// </summary>
		public void SetProcessSelected(bool doDelete, string textToShow = "(delete selected)")
		{
			buttonDone.Text = doDelete ? "Done " + textToShow : "Done";
			ProcessSelected = doDelete;
		}

		public void ShowPanic(bool panic)
		{
			
			if (panic)
			{
				panel2.BackColor = Color.Tomato;
				statusStrip.BackColor = Color.Tomato;
			}
			else
			{
				panel2.BackColor = SystemColors.Control;
				statusStrip.BackColor = SystemColors.Control;
			}
		}

        #endregion PUBLIC CONSTRUCTORS AND METHODS

        #region UTILITY PRIVATES

        private void FormList_Load(object sender, EventArgs e)
        {
		    // Only the contacts list keeps the mail-to button; otherwise Done is centred, e.g.
		    // (1234 - 234) / 2 = 500, and the cancel box sits 10 pixels to its right at 744.
		    if (m_typeListEntity != typeof(AdministratorEntity))
		    {
			    buttonAction.Visible = false;
          
			    buttonDone.Left = (panel2.Width - buttonDone.Width) / 2;
			    checkCancelAll.Left = buttonDone.Left + buttonDone.Width + 10;
		    }
			
			// Grid copies to the clipboard always carry the column headers.
			gridEntities.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            if (m_showList)
			{
                populateCheckListOfEntities(false);
            }

            if (m_showGrid)
			{
                redisplayEntityGrid();
            }

			showInitialLayout();

			textInfo.Text = m_info;

			if (m_image != null)
			{
				pictureBox1.Image = m_image;
			}

			Icon = FsB.GetIcon();

			showCaption();
		}
		 
		/// <summary>
		/// Refills the checked list from whichever input list matches the element type, with every
		/// item starting in initialState, and syncs the All/None box to the same state.
		/// </summary>
		private void populateCheckListOfEntities(bool initialState = false)
		{
			listEntities.Items.Clear();

			if (m_checksEnabled)
			{
				checkAll.CheckState = initialState ? CheckState.Checked : CheckState.Unchecked;
			}
			else
			{
				checkAll.CheckState = CheckState.Unchecked;
				checkAll.Enabled = false;
			}
			
			if (m_typeListEntity.IsSubclassOf(typeof(ArchiMateExchange.ArchiElement)))
			{
				foreach(ArchiMateExchange.ArchiElement ele in m_archiElements)
				{
					listEntities.Items.Add(ele, initialState);
				}
			}
			else if (m_typeListEntity.IsSubclassOf(typeof(Entity)))
			{
				foreach (Entity ent in m_entities)
				{
					listEntities.Items.Add(ent, initialState);
				}
			}
			else
			{
				foreach (object ent in m_objects)
				{
					listEntities.Items.Add(ent, initialState);
				}
			}

			// When checks are disabled, every item is forced back to Unchecked after filling.
			if (!m_checksEnabled )
            {
                for (int ii = 0; ii < listEntities.Items.Count; ii++)
                {
                    listEntities.SetItemCheckState(ii, CheckState.Unchecked);
                }
            }
		}

		private void redisplayEntityGrid()
        {
            if (m_typeListEntity.IsSubclassOf(typeof(ArchiMateExchange.ArchiElement)))
			{
                UtilGrid.RedisplayArchiGrid(gridEntities, m_archiElements, false, true);
			}
			else if (m_typeListEntity == typeof(ServiceEntity))
			{
                UtilGrid.RedisplayGridVerbose(gridEntities, m_entities, checkNewLine.Checked);
			}
			else if (m_typeListEntity == typeof(ApplEntity)  || m_typeListEntity == typeof(CompositeApplEntity))
			{
				// The static display switch is turned off just for this redraw and restored
				// afterwards, so other views keep the caller's setting.
				var savedSetting = ApplEntity.DisplayAddOnProperties;
				ApplEntity.DisplayAddOnProperties = false;
                UtilGrid.RedisplayGrid(gridEntities, m_entities, false, checkNewLine.Checked);
				ApplEntity.DisplayAddOnProperties = savedSetting;
            }
            else
            {
                UtilGrid.RedisplayGrid(gridEntities, m_entities, false, checkNewLine.Checked);
            }
        }


		/// <summary>
		/// Builds a mailto link from the ticked contacts that have an email address, e.g. two
		/// contacts give "a; b"; subject and body are URI-escaped and the shell opens the default
		/// mail handler.
		/// </summary>
		private void buttonEmail_Click(object sender, EventArgs e)
		{
			string recepients;
			List<string> emails = new List<string>();
			foreach (var itemObj in listEntities.CheckedItems)
			{
				AdministratorEntity afm = itemObj as AdministratorEntity;
				if (!string.IsNullOrWhiteSpace(afm.Email))
				{
					emails.Add(afm.Email);
				}
			}

			// Warns and stops when no ticked contact has an address, so no empty mail is opened.
			if (emails.Count == 0)
			{
				MessageBox.Show("Select at least one Contact with Email Address!", 
					                         "Cannot send email", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			recepients = emails[0];
			for (int ii = 1; ii < emails.Count; ii++)
			{
				recepients += "; " + emails[ii];
			}

            Process.Start(new ProcessStartInfo(string.Format("mailto:{0}?Subject={1}&Body={2}", recepients, Uri.EscapeDataString("A SoaScape Message"), Uri.EscapeDataString(textInfo.Text ?? ""))) { UseShellExecute = true });
		}

		/// <summary>
		/// An explicit caption wins; otherwise the title comes from the element type, with entities
		/// pluralised by appending "s" to their class name.
		/// </summary>
		private void showCaption()
		{
			if (!string.IsNullOrWhiteSpace(m_caption))
			{
				Text = m_caption;
				return;
			}

            if (m_typeListEntity == typeof(AdministratorEntity))
            {
                Text = "Contacts";
            }
			else if (m_typeListEntity.IsSubclassOf(typeof(ArchiMateExchange.ArchiElement)))
			{
				Text = "ArchiMate Elements";
            }
			else if (m_typeListEntity.IsSubclassOf(typeof(Entity)))
			{
				Text = m_entities[0].EntityClassName + "s";
			}
			else
			{
				Text = "Items";
			}
		}

		/// <summary>
		/// The grid shows first only when the list is switched off; with both views enabled the
		/// form opens in list mode.
		/// </summary>
		private void showInitialLayout()
		{
			bool showGrid = m_showGrid && !m_showList;

			adjustLayout(showGrid);
		}

		/// <summary>
		/// Stores the chosen mode in the layout button's Tag, which buttonChangeLayout_Click reads
		/// and inverts, so this must run before that button can be clicked.
		/// </summary>
		private void adjustLayout(bool asGrid)
		{
			buttonChangeLayout.Visible = m_showGrid && m_showList;

			int widthBottom = panel2.Width;

			buttonChangeLayout.Tag = asGrid;
			if (asGrid)
			{
				// we are in GRID mode (grid shown, list hidden) 

				gridEntities.Visible    = true;
				listEntities.Visible    = false;
				buttonAction.Visible   = false;
				// Centres Done in the bottom panel, e.g. a 1234 wide panel and a 234 wide button
				// give Left 500.
				buttonDone.Left         = (widthBottom - buttonDone.Size.Width)  / 2;
				checkAll.Visible        = false;

				// The new-line option only matters for the grid renderers that take it, so it is
				// shown only for those entity types.
				checkNewLine.Visible    = (m_typeListEntity == typeof(ApplEntity) || m_typeListEntity == typeof(ServiceEntity));

				buttonChangeLayout.Text = m_buttonText2;  // to go to list
			}
			else
			{
				// we are in LIST mode (list shown, grid hidden) 

				gridEntities.Visible    = false;
				listEntities.Visible    = true;

				// Puts the two buttons either side of the centre 8 pixels apart: with width 1234
				// and 234 wide buttons, Done goes to 621 and Mail-to to 379.
				if (m_typeListEntity == typeof(AdministratorEntity))
				{
					// we activate the mail-to button only in the contacts list, not in any other case
					buttonAction.Visible = true;
					buttonDone.Left       = widthBottom / 2 + 4;
					buttonAction.Left     = widthBottom / 2 - buttonAction.Size.Width - 4;
				}
				
				checkAll.Visible        = true;
				checkNewLine.Visible    = false;
				buttonChangeLayout.Text = "SHOW AS GRID";
			}
		}

		/// <summary>
		/// An empty label hides its browse button, so calling this with only doneText hides both.
		/// </summary>
		public void SetButtons(string doneText, string browse1Text = "", string browse2Text = "")
		{
			buttonDone.Text     = doneText;
			buttonBrowse1.Text  = browse1Text;
			buttonBrowse2.Text  = browse2Text;

			buttonBrowse1.Visible = !string.IsNullOrEmpty(browse1Text);
			buttonBrowse2.Visible = !string.IsNullOrEmpty(browse2Text);
		}

		#endregion UTILITY PRIVATES

		#region EVENTS
		/// <summary>
		/// In non-check mode a clicked item is shown in the gray indeterminate state as a highlight
		/// rather than a tick.
		/// </summary>
		private void listEntities_Click(object sender, EventArgs e)
		{
			if (listEntities.SelectedIndex < 0)
			{
				return;
			}

			if (!m_checksEnabled )
            {
                listEntities.SetItemCheckState(listEntities.SelectedIndex, CheckState.Indeterminate);
            }
        }

		private void listEntities_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (sender != listEntities)
			{
				throw new Exception("Internal error in FormContacts!");
			}

			// With checks disabled every requested change is turned into Unchecked.
			CheckState cs = m_checksEnabled ? e.NewValue : CheckState.Unchecked;

			// The handler detaches itself so its own SetItemCheckState call does not raise
			// ItemCheck again and recurse.
			listEntities.ItemCheck -= new ItemCheckEventHandler(listEntities_ItemCheck);
			listEntities.SetItemCheckState(e.Index, cs);
			listEntities.ItemCheck += new ItemCheckEventHandler(listEntities_ItemCheck);

			entityCheckedChanged();
		}

		/// <summary>
		/// Sets the All/None box from the tick count, e.g. 1 of 3 ticked gives Indeterminate, 0
		/// gives Unchecked, 3 gives Checked; its handler is detached meanwhile so this update does
		/// not tick or clear every item.
		/// </summary>
		private void entityCheckedChanged()
		{
            checkAll.CheckedChanged -= new EventHandler(checkAll_CheckedChanged);

			if (listEntities.CheckedItems.Count != listEntities.Items.Count)
			{
				if (listEntities.CheckedItems.Count == 0)
				{
					checkAll.CheckState = CheckState.Unchecked;
				}
				else
				{
					checkAll.CheckState = CheckState.Indeterminate;
				}
			}
			else
			{
				checkAll.CheckState = CheckState.Checked;
			}

			checkAll.CheckedChanged += new EventHandler(checkAll_CheckedChanged);
        }

		private void checkAll_CheckedChanged(object sender, EventArgs e)
		{
			if ( !m_checksEnabled)
			{
				return;			// ignore
			}

			// Any state other than Checked, including Indeterminate, clears every item.
			bool check = (checkAll.CheckState == CheckState.Checked);

			// Detached during the loop so per-item events do not recompute the All/None box while
			// it drives the change.
			listEntities.ItemCheck -= new ItemCheckEventHandler(listEntities_ItemCheck);

			for (int ii = 0; ii < listEntities.Items.Count; ii++)
			{
				listEntities.SetItemChecked(ii, check);
			}

			listEntities.ItemCheck += new ItemCheckEventHandler(listEntities_ItemCheck);
        }
	

		private void buttonDone_Click(object sender, EventArgs e)
		{
			// Resets the gray highlight marks so no item counts as ticked when the selection is
			// collected in non-check mode.
			if (!m_checksEnabled )
            {
                for (int ii = 0; ii < listEntities.Items.Count; ii++)
				{
					listEntities.SetItemCheckState(ii, CheckState.Unchecked);
				}
			}

			// to suppress the gray check "indeterminare" state of the check list
			listEntities.Invalidate();

			collectUserSelected();

			// Deletes only for a non-modal form; a modal caller reads SelectedEntities after the
			// dialog returns and does its own processing.
			if (ProcessSelected && !Modal)
			{
				bool entitiesDeleted = FsB.DeleteAll(SelectedEntities);
				// Cleared after deletion so a caller reading SelectedEntities later finds none of
				// the deleted entities.
				this.SelectedEntities.Clear();

				if (entitiesDeleted)
				{
					// The owner must be a FormRoot to be told to refresh; otherwise the user is
					// informed that the changes cannot be shown.
					var form = Owner as FormRoot;
					if (form == null)
					{
						FsB.INFORM("Internal Error - entities were deleted but the changes cannot be shown", null, null);
					}
					else
					{
						form.InformSomeChangeApplied();
					}
				}
			}

			// The owner is activated before closing so focus returns to it.
			Owner?.Activate();
			Close();
		}

		/// <summary>
		/// Records the selection and which browse button closed the form for the caller to read
		/// after Close.
		/// </summary>
		private void buttonBrowse1_Click(object sender, EventArgs e)
		{
			collectUserSelected();

			BrowseOneSelected = true;

			Owner?.Activate();
			Close();

		}

		private void buttonBrowse2_Click(object sender, EventArgs e)
		{
			collectUserSelected();

			BrowseTwoSelected = true;

            Owner?.Activate();
            Close();
		}

		private void collectUserSelected()
		{
			// Reads ticks only when the list view is in use, even if the grid is showing now; in
			// grid-only mode the selection lists stay as they were.
			if (m_showList && listEntities.CheckedItems != null)
			{
				if (m_typeListEntity.IsSubclassOf(typeof(ArchiMateExchange.ArchiElement)))
				{
					m_selectedArchiElements = listEntities.CheckedItems.Cast<ArchiMateExchange.ArchiElement>().ToList();
				}
				else if (m_typeListEntity.IsSubclassOf(typeof(Entity)))
				{
					m_selectedEntities = listEntities.CheckedItems.Cast<Entity>().ToList();
				}
				else
                {
                    m_selectedObjects = listEntities.CheckedItems.Cast<Object>().ToList();
                }
            }
		}

        #endregion EVENTS

		private void buttonChangeLayout_Click(object sender, EventArgs e)
		{
			// Tag holds the mode set by the last adjustLayout call; passing its inverse swaps
			// between list and grid.
			bool newGrid = (bool)buttonChangeLayout.Tag;
			adjustLayout(!newGrid);
		}

		private void FormList_ResizeEnd(object sender, EventArgs e)
		{
			if ( !m_resizing)
			{
				return;
			}

            m_resizing = false;
		}



		private void FormList_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void FormList_Resize(object sender, EventArgs e)
		{
			m_resizing = true;
		}

		private void FormList_ResizeBegin(object sender, EventArgs e)
		{
		}

		private void menuFind_Click(object sender, EventArgs e)
		{
			FsB.DoMenuFind(sender, this);
		}

		private void menuDeselect_Click(object sender, EventArgs e)
		{
			FsB.DoMenuDeselect(sender);
		}

		/// <summary>
		/// Rebuilds the grid so the new-line option takes effect immediately.
		/// </summary>
		private void CheckNewLine_CheckedChanged(object sender, EventArgs e)
		{
			redisplayEntityGrid();
		}

		/// <summary>
		/// Accepts a drag over the list only when it carries a SoaEntity.
		/// </summary>
		private void listEntities_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(SoaEntity)))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// A right-button drag over a SoaEntity item starts a link drag with that entity as the
		/// data.
		/// </summary>
		private void listEntities_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			int index = listEntities.IndexFromPoint(e.X, e.Y);
			if (index < 0)
			{
				return;
			}

			if (listEntities.Items[index] is SoaEntity soaEntity)
			{
				listEntities.DoDragDrop(soaEntity, DragDropEffects.Link);
			}
		}
	}
}
