/*
 * A user control for SDI input settings: the data getter fills the held tsSdiInputRelatedData from
 * the channel bar, phase indicators and trim control at each read, and loadSDIData pushes a given
 * value back into those same controls.
 */
using System.Windows.Forms;

namespace AMP1_8_M
{
	public partial class SDISetup : UserControl
	{
		#region Globals

		tsSdiInputRelatedData _data;

		#endregion Globals

		#region Constructors/Destructors

		public SDISetup()
		{
			InitializeComponent();
			// Reserved arrays get fixed lengths 16 and 31 here and are never reassigned, so every
			// value the data getter returns carries these arrays.
			_data.Reserved = new byte[16];
			_data.MainScreenData.Reserved = new byte[31];
		}


		#endregion Constructors/Destructors

		#region Properties

		public bool hasValidText
		{
			get
			{
				return Inputs.hasValidLabels;
			}
		}

		public bool TrimEnabled
		{
			get
			{
				return sdI16ChannelPairTrim.Enabled;
			}
			set
			{
				sdI16ChannelPairTrim.Enabled = value;
			}
		}

		public SDI16ChannelBar Inputs
		{
			get
			{
				return this.SDI16ChannelBar;
			}
			set
			{
				this.SDI16ChannelBar = value;
			}
		}

		public tsSdiInputRelatedData data
		{
			get
			{
				// The default phase LED value is replaced a few lines below by the indicators'
				// current value, which is the one returned.
				_data.MainScreenData.PhaseLedsDisplayed = Constants.DefaultPhaseLedsDisplayed;
				_data.MainScreenData.PairName = Inputs.PairNames();
				_data.MainScreenData.SpeakerIconAssigns = Inputs.SpeakerOutput();
				_data.MainScreenData.PhaseLedsDisplayed = this.sdiPhaseIndicators.PhaseIndicators;
				this._data.TrimLevel = this.sdI16ChannelPairTrim.TrimLevels;
				return _data;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Mirrors the data getter, but the argument's Reserved fields are not copied into _data.
		/// </summary>
		public void loadSDIData(tsSdiInputRelatedData data)
		{
			this.Inputs.loadChannelBar(data.MainScreenData);
			this.sdiPhaseIndicators.PhaseIndicators = data.MainScreenData.PhaseLedsDisplayed;
			this.sdI16ChannelPairTrim.TrimLevels = data.TrimLevel;
		}

		#endregion Methods
	}
}
