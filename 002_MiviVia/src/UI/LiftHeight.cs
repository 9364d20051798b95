/*
 * Dialog for multi-layer tray lift settings. The constructor loads a lift height, layer count,
 * layer spacing, direction index, start-layer index and a flag into the controls. The Ok click
 * copies them back out into a ReturnValue. The caller reads returnvalue after DialogResult.OK.
 * Changing the layer count rebuilds the start-layer list so its entries always run from 1 to the
 * count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiviVia.ControlModule;
using MiviVia.Lang;
using MiviVia.ControlModule.MyControl;
namespace MiviVia.UI
{
    public partial class LiftHeight : Form
    {
        /// <summary>
        /// Null until Btn_Ok_Click runs.
        /// </summary>
        public ReturnValue returnvalue;

        /// <summary>
        /// drection and startlayer are zero-based list indexes, and startlayer must be below
        /// layercount. Each number must fit its up-down range (height 0–1000, count at least 1,
        /// distance 0–200), or the Value setter throws.
        /// </summary>
        public LiftHeight(float liftheight,int layercount,float layerdistance, int drection, int startlayer, bool isliftheight)
        {
            InitializeComponent();
            backgroundImage(this,"picture/property-3.png");
            backgroundImage(Btn_Ok, "picture/close.png");
             LiftHeightName.Text = string.Format(  MultiLanguage.LoadSingle("LiftHeightforms", "LiftHeightName", MultiLanguage.GetDefaultLanguage()));
             LayerName.Text = string.Format(MultiLanguage.LoadSingle("LiftHeightforms", "LayerName", MultiLanguage.GetDefaultLanguage()));
             LayerDistanceName.Text = string.Format(MultiLanguage.LoadSingle("LiftHeightforms", "LayerDistanceName", MultiLanguage.GetDefaultLanguage()));
             DrectionName.Text = string.Format(MultiLanguage.LoadSingle("LiftHeightforms", "DrectionName", MultiLanguage.GetDefaultLanguage()));
             StartLayerName.Text = string.Format(MultiLanguage.LoadSingle("LiftHeightforms", "StartLayerName", MultiLanguage.GetDefaultLanguage()));
             ck_isliftheight.Text = string.Format(MultiLanguage.LoadSingle("LiftHeightforms", "ck_isliftheight", MultiLanguage.GetDefaultLanguage()));

             Lab_Tip.Text = string.Format(MultiLanguage.LoadSingle("LiftHeightforms", "Lab_Tip", MultiLanguage.GetDefaultLanguage()));


            LiftHeightValue.DecimalPlaces = 2;
            LiftHeightValue.Value = (decimal)liftheight;
            // When the count differs from 1, this assignment fires LayerCountValue_ValueChanged,
            // which fills the list and selects item 0. The loop below then rebuilds the list, so
            // the given startlayer is applied last.
            LayerCountValue.Value = (decimal)layercount;
            LayerDistance.Value = (decimal)layerdistance;
            CB_Direction.SelectedIndex = drection;
            CB_StartLayer.Items.Clear();
            // Entries are 1-based labels: layercount 3 gives 1, 2, 3, and startlayer 2 selects
            // "3".
            for (int i = 0; i < layercount; i++)
            {
                CB_StartLayer.Items.Add(i + 1);
            }
            CB_StartLayer.SelectedIndex = startlayer;
            ck_isliftheight.Checked =  isliftheight;


        }
        /// <summary>
        /// Loads the image from a path relative to the working directory and passes a bitmap copy
        /// to BitmapRegion.CreateControlRegion for the given control.
        /// </summary>
        void backgroundImage(Control obj, string Path)
        {
            Image img = Image.FromFile(Path);
            Bitmap bm1 = new Bitmap(img, img.Width, img.Height);
            BitmapRegion.CreateControlRegion(obj, bm1);
        }
        private void LiftHeight_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// StartLayer and Direction hold zero-based indexes, not the shown labels. Setting
        /// DialogResult to OK closes the modal dialog.
        /// </summary>
        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            returnvalue = new ReturnValue();
            returnvalue.LiftHeightValue = (float)LiftHeightValue.Value;
            returnvalue.LayerCount = (int)LayerCountValue.Value;
            returnvalue.LayerDistance = (float)LayerDistance.Value;
            returnvalue.Direction = CB_Direction.SelectedIndex;
            returnvalue.StartLayer = CB_StartLayer.SelectedIndex;
            returnvalue.isliftheight = ck_isliftheight.Checked;
            this.DialogResult = DialogResult.OK;
         


      }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Any count change resets the start layer to the first entry and drops the earlier choice.
        /// </summary>
        private void LayerCountValue_ValueChanged(object sender, EventArgs e)
        {
            CB_StartLayer.Items.Clear();
            for (int i = 0; i < LayerCountValue.Value; i++)
            {
                CB_StartLayer.Items.Add(i + 1);
            }
            CB_StartLayer.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Holder for the dialog's result. Every default is 0 or false except LayerCount, which starts
    /// at 1 to match the up-down minimum.
    /// </summary>
    public class ReturnValue
    {
        private float _LiftHeightValue = 0;
        public float LiftHeightValue
        {
            get { return _LiftHeightValue; }
            set { _LiftHeightValue = value; }
        }
        private int _LayerCount = 1;
        public int LayerCount
        {
            get { return _LayerCount; }
            set { _LayerCount = value; }
        }
        private float _LayerDistance = 0;
        public float LayerDistance
        {
            get { return _LayerDistance; }
            set { _LayerDistance = value; }
        }
        private int _Direction = 0;
        public int Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
        private int _StartLayer = 0;
        public int StartLayer
        {
            get { return _StartLayer; }
            set { _StartLayer = value; }
        }
        private bool _isliftheight = false;
        public bool isliftheight
        {
            get { return _isliftheight; }
            set { _isliftheight = value; }
        }

    }
}
