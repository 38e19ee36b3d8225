/*
 * Maps a trial index to a dataset item and copies that item's lists, probe, labels and timings
 * into one reusable DmccSternbergItemConfig. Configure must run first: it stores the dataset and
 * creates the config object and its timing config. Each Update then picks the trial and, only when
 * the index is valid, refreshes the shared config in place.
 */
using TaskPattern;
using UnityEngine;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergItemConfigurator : ITaskItemConfigurator
	{
		private DmccSternbergItemConfiguratorConfig			_config;
		private DmccSternbergDatasetItem					_trial;			
		private DmccSternbergItemConfig						_stim;
		
		public DmccSternbergDatasetItem Trial => _trial;

		public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
		{
			_config				= config as DmccSternbergItemConfiguratorConfig;
			
			CreateStimRespItemConfigs();
			
			return this;
		}

		protected virtual void CreateStimRespItemConfigs()
		{
			// create stimulus
			if (_stim == null)
			{
				_stim = new DmccSternbergItemConfig();
			}
			
			var stim = _stim;
			
			if (stim.timingConfig == null)
			{
				stim.timingConfig = new DmccSternbergTimingConfig();
			}
		}
		
		public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
		{
			// An out-of-range index clears Trial and leaves the config holding the previous
			// trial's values.
			var hasTrial = SetTrial(configParams.trialIndex);
			if (!hasTrial)
			{
				return;
			}
			
			SetStim();
			SetResponses();
		}
		
		public bool HasItemConfig
		{
			get
			{
				return (_trial != null);
			}
		}
		/// <summary>
		/// StimConfig and ResponseConfig return the same object, so both views see one set of
		/// values.
		/// </summary>
		public DmccSternbergItemConfig StimConfig
		{
			get
			{
				return _stim;
			}
		}
		
		public DmccSternbergItemConfig ResponseConfig
		{
			get
			{
				return _stim;
			}
		}

		public DmccSternbergDatasetItem TrialConfig
		{
			get
			{
				return _trial;
			}
		}		
		
		protected virtual bool SetTrial(int trialIndex)
		{
			var dataset = _config.dataset;
			
			if (trialIndex < 0 || trialIndex >= dataset.Trials.Count)
			{
				_trial = null;
				return false;
			}
			
			_trial = dataset.Trials[trialIndex];
			return true;
		}

		protected virtual void SetStim()
		{
			// Lists are assigned by reference, so the config shares them with the dataset item.
			_stim.list1 = _trial.list1;
			_stim.list2 = _trial.list2;
			_stim.probe = _trial.probe;
			_stim.timingConfig.list1Duration = _trial.list1Duration;
			_stim.timingConfig.list2Duration = _trial.list2Duration;
			_stim.timingConfig.delay = _trial.delay;
			_stim.timingConfig.iti = _trial.iti;
		}
		
		protected virtual void SetResponses()
		{
			_stim.timingConfig.probeDuration = _trial.probeDuration;
			_stim.button1Label = _trial.button1Label;
			_stim.button2Label = _trial.button2Label;
		}
	}
}
