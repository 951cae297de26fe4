/*
 * Edits output-format and compression settings for the EditSprite passed in, previewing the result
 * before anything is stored. Changes made in the dialog go into a private Options copy, and every
 * change redraws the example text through Instance.UpdateHexDisplay. On load, the radio buttons
 * are checked first, which raises the change handlers. Only afterwards are the stored values
 * copied into the copy and the text boxes, so the stored values override any defaults those
 * handlers wrote. Instance.CurrentOptions is changed only when Save is clicked with a parsable
 * values-per-line number.
 */
using System;
using System.Windows.Forms;

namespace MSXSpriteEditor {

    public partial class EditOptions : Form {
        /// <summary>
        /// Owner of the live settings and of the preview renderer. It is read on load and written
        /// only on save.
        /// </summary>
        private EditSprite Instance { get; }
        /// <summary>
        /// Scratch settings used only for the preview, so cancelling leaves Instance.CurrentOptions
        /// untouched.
        /// </summary>
        private Options options { get; }

        public EditOptions(EditSprite instance) {
            InitializeComponent();
            Instance = instance;
            options = new Options();
        }

        /// <summary>
        /// Shared by all four text boxes. Setting their text from code, as the other handlers do,
        /// also runs it, giving a fresh preview after each assignment.
        /// </summary>
        private void CommandText_TextChanged(object sender, EventArgs e) {
            options.OutputCommandText = CommandText.Text;
            // If the text does not parse, for example "abc" or "", the previous count stays in
            // options and the preview keeps using it.
            if (Int32.TryParse(ValuesPerLine.Text, out int valuesPerLine))
                options.OutputValuesPerLine = valuesPerLine;
            options.OutputLeadingText = LeadingCharacters.Text;
            options.OutputTrailingText = TrailingCharacters.Text;

            ExampleOutput.Lines = Instance.UpdateHexDisplay(options);

        }

        private void OutputMode1_CheckedChanged(object sender, EventArgs e) {
            CommandText.Enabled = true;
            LeadingCharacters.Enabled = true;
            TrailingCharacters.Enabled = true;
            ValuesPerLine.Enabled = true;

            // When the checked language no longer matches options, OutputType is reset to None so
            // the mode branches below re-apply their defaults. For example, with Hex under
            // Assembler, choosing CV Basic sets None; the Hex branch then writes "DATA BYTE", "$"
            // and "".
            if (language1.Checked && options.OutputLanguage != Options.OutputLanguages.Assembler
                || language2.Checked && options.OutputLanguage != Options.OutputLanguages.C
                || language3.Checked && options.OutputLanguage != Options.OutputLanguages.CVBasic) {
                options.OutputType = Options.OutputOptionTypes.None;
            }

            // Each branch runs only when the type actually changes, so re-raising the event does
            // not overwrite text the user has edited. The defaults follow the language now chosen.
            if (outputMode1.Checked) {
                options.OutputType = Options.OutputOptionTypes.HexBlock;
                CommandText.Enabled = false;
                LeadingCharacters.Enabled = false;
                TrailingCharacters.Enabled = false;
                ValuesPerLine.Enabled = false;
            } else if (outputMode2.Checked && options.OutputType != Options.OutputOptionTypes.Hex) {
                options.OutputType = Options.OutputOptionTypes.Hex;
                CommandText.Text = language3.Checked ? "DATA BYTE" : "db";
                LeadingCharacters.Text = language3.Checked ? "$" : "0";
                TrailingCharacters.Text = language3.Checked ? "" : "h";
            } else if (outputMode3.Checked && options.OutputType != Options.OutputOptionTypes.Decimal) {
                options.OutputType = Options.OutputOptionTypes.Decimal;
                CommandText.Text = language3.Checked ? "DATA BYTE" : "db ";
                LeadingCharacters.Text = "";
                TrailingCharacters.Text = "";
            } else if (outputMode4.Checked && options.OutputType != Options.OutputOptionTypes.AssemblerBinary) {
                options.OutputType = Options.OutputOptionTypes.AssemblerBinary;
                CommandText.Text = language3.Checked ? "DATA BYTE" : "db ";
                // The binary marker, for CV Basic too, as Options.OutputDefaults gives it.
                LeadingCharacters.Text = "%";
                TrailingCharacters.Text = "";
            }
            // Runs after the mode branch, so for C it clears and disables all text fields whatever
            // defaults the branch just wrote.
            if (language2.Checked) {
                options.OutputLanguage = Options.OutputLanguages.C;
                CommandText.Text = "";
                LeadingCharacters.Text = "";
                TrailingCharacters.Text = "";
                CommandText.Enabled = false;
                LeadingCharacters.Enabled = false;
                TrailingCharacters.Enabled = false;
                ValuesPerLine.Enabled = false;
            }
            else if (language3.Checked) {
                // Only the command and trailing text are forced here. Leading text keeps what the
                // mode branch set, such as "$" or "%".
                options.OutputLanguage = Options.OutputLanguages.CVBasic;
                CommandText.Text = "DATA BYTE";
                TrailingCharacters.Text = "";
                CommandText.Enabled = false;
                LeadingCharacters.Enabled = false;
                TrailingCharacters.Enabled = false;
                ValuesPerLine.Enabled = false;
            }
            else {
                options.OutputLanguage = Options.OutputLanguages.Assembler;
            }
            // Previews from the scratch copy, not from Instance.CurrentOptions.
            ExampleOutput.Lines = Instance.UpdateHexDisplay(options);
        }

        private void EditOptions_Load(object sender, EventArgs e) {
            // Any other value, including None, throws and stops the load.
            switch (Instance.CurrentOptions.OutputType) {
                case Options.OutputOptionTypes.HexBlock:
                    outputMode1.Checked = true;
                    break;
                case Options.OutputOptionTypes.AssemblerBinary:
                    outputMode4.Checked = true;
                    break;
                case Options.OutputOptionTypes.Decimal:
                    outputMode3.Checked = true;
                    break;
                case Options.OutputOptionTypes.Hex:
                    outputMode2.Checked = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // An unmatched value leaves no compression button checked. Save then leaves
            // CompressionType as it was.
            switch (Instance.CurrentOptions.CompressionType) {
                case Options.CompressionTypes.Pletter:
                    compression1.Checked = true;
                    break;
                case Options.CompressionTypes.RLE:
                    compression2.Checked = true;
                    break;
                case Options.CompressionTypes.Dan1:
                    compression3.Checked = true;
                    break;
                case Options.CompressionTypes.Dan3:
                    compression4.Checked = true;
                    break;
            }
            switch (Instance.CurrentOptions.OutputLanguage) {
                case Options.OutputLanguages.Assembler:
                    language1.Checked = true;
                    break;
                case Options.OutputLanguages.C:
                    language2.Checked = true;
                    break;
                case Options.OutputLanguages.CVBasic:
                    language3.Checked = true;
                    break;
            }
            // The handlers raised above worked on the fresh copy, so its fields are overwritten
            // here with the stored values.
            options.OutputType = Instance.CurrentOptions.OutputType;
            options.OutputLanguage= Instance.CurrentOptions.OutputLanguage;
            options.OutputCommandText = Instance.CurrentOptions.OutputCommandText;
            options.OutputLeadingText = Instance.CurrentOptions.OutputLeadingText;
            options.OutputTrailingText = Instance.CurrentOptions.OutputTrailingText;
            options.OutputValuesPerLine = Instance.CurrentOptions.OutputValuesPerLine;
            options.CompressTilesets = Instance.CurrentOptions.CompressTilesets;
            options.CompressScreenLayouts = Instance.CurrentOptions.CompressScreenLayouts;
            options.CompressSprites = Instance.CurrentOptions.CompressSprites;

            // Set after the radio buttons, so stored text replaces the defaults the change
            // handlers wrote. Each assignment also raises the text handler, which copies the boxes
            // into options.
            CommandText.Text = Instance.CurrentOptions.OutputCommandText;
            ValuesPerLine.Text = Instance.CurrentOptions.OutputValuesPerLine.ToString();
            LeadingCharacters.Text = Instance.CurrentOptions.OutputLeadingText;
            TrailingCharacters.Text = Instance.CurrentOptions.OutputTrailingText;
            CompressTilesetOutput.Checked = Instance.CurrentOptions.CompressTilesets;
            CompressScreenLayoutOutput.Checked = Instance.CurrentOptions.CompressScreenLayouts;
            CompressSpriteOutput.Checked= Instance.CurrentOptions.CompressSprites;

            // The first preview uses the stored settings directly.
            ExampleOutput.Lines = Instance.UpdateHexDisplay(Instance.CurrentOptions);
        }

        /// <summary>
        /// Copies the state of each control into Instance.CurrentOptions, persists it and closes.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e) {
            // An unparsable value keeps the dialog open with the field selected, before anything
            // is stored. SaveToConfig is not called and the dialog stays open.
            if (!Int32.TryParse(ValuesPerLine.Text, out var valuesPerLine)) {
                ValuesPerLine.Focus();
                ValuesPerLine.SelectAll();
                return;
            }

            // If no button in a group is checked, that setting is left unchanged.
            if (outputMode1.Checked)
                Instance.CurrentOptions.OutputType = Options.OutputOptionTypes.HexBlock;
            else if (outputMode2.Checked)
                Instance.CurrentOptions.OutputType = Options.OutputOptionTypes.Hex;
            else if (outputMode3.Checked)
                Instance.CurrentOptions.OutputType = Options.OutputOptionTypes.Decimal;
            else if (outputMode4.Checked)
                Instance.CurrentOptions.OutputType = Options.OutputOptionTypes.AssemblerBinary;

            if (compression1.Checked)
                Instance.CurrentOptions.CompressionType = Options.CompressionTypes.Pletter;
            else if (compression2.Checked)
                Instance.CurrentOptions.CompressionType = Options.CompressionTypes.RLE;
            else if (compression3.Checked)
                Instance.CurrentOptions.CompressionType = Options.CompressionTypes.Dan1;
            else if (compression4.Checked)
                Instance.CurrentOptions.CompressionType = Options.CompressionTypes.Dan3;

            if (language1.Checked)
                Instance.CurrentOptions.OutputLanguage = Options.OutputLanguages.Assembler;
            else if (language2.Checked)
                Instance.CurrentOptions.OutputLanguage = Options.OutputLanguages.C;
            else if (language3.Checked)
                Instance.CurrentOptions.OutputLanguage = Options.OutputLanguages.CVBasic;

            // Text is stored as shown, including the empty or forced values the C and CV Basic
            // choices put in the boxes.
            Instance.CurrentOptions.OutputCommandText = CommandText.Text;
            Instance.CurrentOptions.OutputValuesPerLine = valuesPerLine;
            Instance.CurrentOptions.OutputLeadingText = LeadingCharacters.Text;
            Instance.CurrentOptions.OutputTrailingText = TrailingCharacters.Text;
            Instance.CurrentOptions.CompressTilesets = CompressTilesetOutput.Checked;
            Instance.CurrentOptions.CompressScreenLayouts = CompressScreenLayoutOutput.Checked;
            Instance.CurrentOptions.CompressSprites = CompressSpriteOutput.Checked;
            // Runs only after every field has been assigned, so the whole set of values is
            // persisted together.
            Instance.CurrentOptions.SaveToConfig();
            Close();
        }

        /// <summary>
        /// Closes without copying anything back. Only the scratch copy held the edits, so the
        /// stored settings stay as they were.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e) { Close(); }

    }

}
