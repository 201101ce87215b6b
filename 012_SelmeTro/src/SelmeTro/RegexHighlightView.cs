/*
 * Builds a search-results view: a grid of hits (script id and hit text) above a strip of cards, a
 * title box and a rich text pane where regex matches in the chosen card's text are painted.
 * Selecting a card shows only its footer, loads its text from a map keyed by the card's hash code,
 * highlights each match of the current pattern and shows the card's title. Up and Down in the grid
 * step through the cards with wrap-around, and double-click or Enter in the grid hands the row's
 * script id to a callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class RegexHighlightView : UserControl
{
    /// <summary>
    /// Text per card, keyed by ImageCard.GetHashCode(); ShowCard falls back to an empty string when
    /// a card has no entry.
    /// </summary>
    private Dictionary<int, string> cardContents = new Dictionary<int, string>();
    /// <summary>
    /// Receives the text of the row's cellScriptId cell on double-click or Enter.
    /// </summary>
    private Action<string> openScript;
    private Regex highlightPattern;
    /// <summary>
    /// Raised only for the span of the dgSearchResults.Select() call in GetActiveCard, so handlers
    /// run during that focus change can tell it apart from a user action.
    /// </summary>
    private bool isSelectingCard;
    private IContainer components;
    private DataGridView dgSearchResults;
    private DataGridViewTextBoxColumn cellScriptId;
    private DataGridViewTextBoxColumn cellHit;
    private Label lblNbHit;
    private Panel pnCommentary;
    private TextBox tbCo;
    private SplitContainer scContainer;
    private RichTextBox rtbContent;
    private Panel pnConversation;
    private TextBox tbContentTemp;
    private DataGridViewImageColumn cellFavorite;
    public RegexHighlightView()
    {
        InitializeComponent();
    }
    public void ResetView()
    {
        // Empties the text map, the grid, the title, the card strip and both content boxes; the
        // pattern and callback are kept.
        cardContents.Clear();
        dgSearchResults.Rows.Clear();
        tbCo.Text = "";
        pnConversation.Controls.Clear();
        rtbContent.Text = "";
        tbContentTemp.Text = "";
    }
    private void OnCardSelected(object sender, EventArgs e)
    {
        // The return value is not used; the call moves focus to the result grid, whose KeyDown
        // handler drives card navigation.
        GetActiveCard();
        ImageCard card = sender as ImageCard;
        ShowCard(card);
    }
    private void ShowCard(ImageCard card)
    {
        if (card != null)
        {
            // Hides every footer before showing this one, so at most one card has a visible
            // footer, which is how the active card is found later.
            pnConversation.Controls.OfType<ImageCard>().ToList().ForEach(item => item.HideFooter());
            card.ShowFooter();
            string content;
            // TryGetValue leaves content null on a miss, which the next step turns into an empty
            // string.
            cardContents.TryGetValue(card.GetHashCode(), out content);
            if (content == null)
            {
                content = "";
            }
            rtbContent.Text = content;
            if (highlightPattern != null)
            {
                // Resets the whole text to black on white first, so marks left by the previous
                // card do not survive.
                rtbContent.SelectAll();
                rtbContent.SelectionBackColor = Color.White;
                rtbContent.SelectionColor = Color.Black;
                foreach (Match match in highlightPattern.Matches(rtbContent.Text))
                {
                    rtbContent.Select(match.Index, match.Length);
                    rtbContent.SelectionBackColor = Color.DarkRed;
                    rtbContent.SelectionColor = Color.WhiteSmoke;
                }
                // Collapses the selection to the start and restores default colors, so no match
                // stays selected.
                rtbContent.Select(0, 0);
                rtbContent.SelectionBackColor = Color.White;
                rtbContent.SelectionColor = Color.Black;
            }
            tbCo.Text = card.GetTitle();
        }
    }
    private void OnResultDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // RowIndex is -1 for a header double-click, which must not open anything.
        if (e.RowIndex >= 0)
        {
            string scriptId = (sender as DataGridView)["cellScriptId", e.RowIndex].Value.ToString();
            openScript(scriptId);
        }
    }

    private void OnResultKeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            var dataGrid = sender as DataGridView;
            // Column 0 is cellScriptId. Enter is marked handled in OnResultKeyDown so the grid
            // keeps its current row, and the script opens here on key release.
            if (dataGrid.CurrentCell != null && dataGrid.CurrentCell.ColumnIndex == 0)
            {
                if (dataGrid.CurrentCell.RowIndex >= 0)
                {
                    string scriptId = dataGrid["cellScriptId", dataGrid.CurrentRow.Index].Value.ToString();
                    openScript(scriptId);
                }
            }

        }
    }
    private void OnResultKeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Up:
            case Keys.Down:
                {
                    List<ImageCard> cards = pnConversation.Controls.OfType<ImageCard>().ToList();
                    if (cards.Count <= 1)
                    {
                        break;
                    }
                    ImageCard active = cards.Where(card => card.IsFooterVisible()).FirstOrDefault();
                    // Card counts are used as positions 0..Count-1; the lookup below relies on
                    // that. Example with 3 cards: active 0 and Up gives 2; active 2 and Down gives
                    // 0.
                    int index = active == null ? 0 : active.GetCount();
                    if (e.KeyCode == Keys.Up)
                    {
                        if (index > 0)
                        {
                            index = index - 1;
                        }
                        else
                        {
                            index = cards.Count - 1;
                        }
                    }
                    else if (index < cards.Count - 1)
                    {
                        index = index + 1;
                    }
                    else
                    {
                        index = 0;
                    }

                    ImageCard target = cards.Where(card => card.GetCount() == index).FirstOrDefault();
                    ShowCard(target);
                    //keep the control in view
                    if (pnConversation.HorizontalScroll != null)
                    {
                        int position = target.GetCount();
                        // Example: card width 100 gives a step of 125, so position 2 scrolls to
                        // 250 - 31 = 219, leaving a quarter step of the previous card in view.
                        int cardWidth = cards[0].Width + 25;
                        pnConversation.AutoScrollPosition = new Point(position * cardWidth - cardWidth / 4, 0);
                    }

                }
                break;
            case Keys.Enter:
                e.Handled = true;
                break;
        }
    }
    private void OnConversationMouseClick(object sender, MouseEventArgs e)
    {
        ImageCard card = GetActiveCard();
        ShowCard(card);
    }
    private ImageCard GetActiveCard()
    {
        ImageCard result;
        isSelectingCard = true;
        // With no visible footer this falls back to the card whose count is 0.
        ImageCard active = pnConversation.Controls.OfType<ImageCard>().FirstOrDefault(card => card.IsFooterVisible());
        int selectedIndex = active == null ? 0 : active.GetCount();
        dgSearchResults.Select();
        isSelectingCard = false;
        result = pnConversation.Controls.OfType<ImageCard>().Where(card => card.GetCount() == selectedIndex).FirstOrDefault();
        return result;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds and lays out the child controls and wires the grid and strip events. cellFavorite is
    /// configured but not added to the grid's columns.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
        dgSearchResults = new DataGridView();
        cellScriptId = new DataGridViewTextBoxColumn();
        cellHit = new DataGridViewTextBoxColumn();
        lblNbHit = new Label();
        pnCommentary = new Panel();
        tbCo = new TextBox();
        scContainer = new SplitContainer();
        rtbContent = new RichTextBox();
        pnConversation = new Panel();
        tbContentTemp = new TextBox();
        cellFavorite = new DataGridViewImageColumn();
        ((ISupportInitialize)dgSearchResults).BeginInit();
        pnCommentary.SuspendLayout();
        ((ISupportInitialize)scContainer).BeginInit();
        scContainer.Panel1.SuspendLayout();
        scContainer.Panel2.SuspendLayout();
        scContainer.SuspendLayout();
        SuspendLayout();

        dgSearchResults.AllowUserToAddRows = false;
        dgSearchResults.AllowUserToDeleteRows = false;
        dgSearchResults.AllowUserToResizeRows = false;
        dgSearchResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
        dgSearchResults.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        dgSearchResults.BackgroundColor = Color.White;
        dgSearchResults.BorderStyle = BorderStyle.None;
        dgSearchResults.CausesValidation = false;
        dgSearchResults.ColumnHeadersHeight = 33;
        dgSearchResults.Columns.AddRange(new DataGridViewColumn[2]
        {
            cellScriptId,
            cellHit
        });
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle.BackColor = SystemColors.Window;
        cellStyle.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        cellStyle.ForeColor = SystemColors.ControlText;
        cellStyle.SelectionBackColor = SystemColors.Highlight;
        cellStyle.SelectionForeColor = SystemColors.HighlightText;
        cellStyle.WrapMode = DataGridViewTriState.False;
        dgSearchResults.DefaultCellStyle = cellStyle;
        dgSearchResults.Dock = DockStyle.Fill;
        dgSearchResults.Location = new Point(0, 0);
        dgSearchResults.MultiSelect = false;
        dgSearchResults.Name = "dgSearchResults";
        dgSearchResults.ReadOnly = true;
        dgSearchResults.RowHeadersVisible = false;
        dgSearchResults.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        dgSearchResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgSearchResults.Size = new Size(322, 104);
        dgSearchResults.TabIndex = 2;
        dgSearchResults.CellDoubleClick += OnResultDoubleClick;
        dgSearchResults.RowEnter += OnRowEnter;
        dgSearchResults.KeyDown += OnResultKeyDown;
        dgSearchResults.KeyUp += OnResultKeyUp;
        cellScriptId.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        cellScriptId.HeaderText = "Script";
        cellScriptId.Name = "cellScriptId";
        cellScriptId.ReadOnly = true;
        cellHit.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        cellHit.HeaderText = "Hit";
        cellHit.Name = "cellHit";
        cellHit.ReadOnly = true;
        cellHit.Width = 70;
        lblNbHit.BackColor = Color.White;
        lblNbHit.Dock = DockStyle.Bottom;
        lblNbHit.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        lblNbHit.ForeColor = Color.DarkRed;
        lblNbHit.Location = new Point(0, 104);
        lblNbHit.Name = "lblNbHit";
        lblNbHit.Size = new Size(322, 146);
        lblNbHit.TabIndex = 3;
        lblNbHit.Text = "0 hit";
        lblNbHit.TextAlign = ContentAlignment.MiddleRight;
        pnCommentary.BackColor = Color.Black;
        pnCommentary.Controls.Add(tbCo);
        pnCommentary.Dock = DockStyle.Top;
        pnCommentary.Location = new Point(0, 323);
        pnCommentary.Name = "pnCommentary";
        pnCommentary.Size = new Size(324, 230);
        pnCommentary.TabIndex = 56;
        tbCo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tbCo.BackColor = SystemColors.Window;
        tbCo.BorderStyle = BorderStyle.None;
        tbCo.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        tbCo.ForeColor = Color.FromArgb(0, 127, 128);
        tbCo.Location = new Point(0, 1);
        tbCo.Multiline = true;
        tbCo.Name = "tbCo";
        tbCo.ReadOnly = true;
        tbCo.Size = new Size(324, 179);
        tbCo.TabIndex = 92;
        tbCo.TextAlign = HorizontalAlignment.Center;
        scContainer.BorderStyle = BorderStyle.FixedSingle;
        scContainer.Dock = DockStyle.Fill;
        scContainer.Location = new Point(0, 0);
        scContainer.Name = "scContainer";
        scContainer.Panel1.Controls.Add(dgSearchResults);
        scContainer.Panel1.Controls.Add(lblNbHit);
        scContainer.Panel2.BackColor = Color.OldLace;
        scContainer.Panel2.Controls.Add(rtbContent);
        scContainer.Panel2.Controls.Add(pnCommentary);
        scContainer.Panel2.Controls.Add(pnConversation);
        scContainer.Panel2.Controls.Add(tbContentTemp);
        scContainer.Size = new Size(325, 326);
        scContainer.SplitterDistance = 327;
        scContainer.TabIndex = 42;

        rtbContent.BackColor = SystemColors.Window;
        rtbContent.BorderStyle = BorderStyle.None;
        rtbContent.Dock = DockStyle.Fill;
        rtbContent.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        rtbContent.Location = new Point(0, 142);
        rtbContent.Name = "rtbContent";
        rtbContent.ReadOnly = true;
        rtbContent.Size = new Size(324, 328);
        rtbContent.TabIndex = 122;
        rtbContent.Text = "";
        rtbContent.WordWrap = false;
        pnConversation.AutoScroll = true;
        pnConversation.BackColor = Color.LightGray;
        pnConversation.Dock = DockStyle.Top;
        pnConversation.Location = new Point(0, 0);
        pnConversation.Name = "pnConversation";
        pnConversation.Size = new Size(324, 323);
        pnConversation.TabIndex = 22;
        pnConversation.TabStop = true;
        pnConversation.MouseClick += OnConversationMouseClick;
        tbContentTemp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tbContentTemp.BackColor = SystemColors.Window;
        tbContentTemp.Location = new Point(0, 142);
        tbContentTemp.Multiline = true;
        tbContentTemp.Name = "tbContentTemp";
        tbContentTemp.ScrollBars = ScrollBars.Both;
        tbContentTemp.Size = new Size(324, 328);
        tbContentTemp.TabIndex = 42;
        tbContentTemp.Visible = false;
        cellFavorite.HeaderText = "";
        cellFavorite.ImageLayout = DataGridViewImageCellLayout.Zoom;
        cellFavorite.Name = "cellFavorite";
        cellFavorite.ReadOnly = true;
        cellFavorite.Resizable = DataGridViewTriState.False;
        cellFavorite.ToolTipText = "Mark as Favorite";
        cellFavorite.Width = 42;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(scContainer);
        Name = "SearchNis2";
        Size = new Size(325, 326);
        ((ISupportInitialize)dgSearchResults).EndInit();
        pnCommentary.ResumeLayout(false);
        pnCommentary.PerformLayout();
        scContainer.Panel1.ResumeLayout(false);
        scContainer.Panel2.ResumeLayout(false);
        scContainer.Panel2.PerformLayout();
        ((ISupportInitialize)scContainer).EndInit();
        scContainer.ResumeLayout(false);
        ResumeLayout(false);
    }
}
