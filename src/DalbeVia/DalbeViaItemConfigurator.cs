/*
 * Turns dataset items into the sprite lists that the views show. Configure stores the config and
 * makes sure one reusable DalbeViaItemConfig exists. Update then pulls the next dataset item and
 * rebuilds its stimulus and response arrow sprites, one sprite per character. Configure must run
 * before Update.
 */
using System.Collections.Generic;
using TaskPattern;
using EFMat;
using UnityEngine;

namespace DalbeVia
{
	public class DalbeViaItemConfigurator: ITaskItemConfigurator
	{
		DalbeViaItemConfiguratorConfig _config;
		DalbeViaDatasetItem _trial;

		DalbeViaItemConfig _stim;
		public DalbeViaDatasetItem Trial => _trial;

		public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
		{
			_config = config as DalbeViaItemConfiguratorConfig;

			// Builds _stim once and reuses it. StimConfig and ResponseConfig both return this same
			// object.
			CreateStimRespItemConfigs();

			return this;
		}

		protected virtual void CreateStimRespItemConfigs()
		{
			if (_stim == null)
			{
				_stim = new DalbeViaItemConfig();
			}

			var stim = _stim;
			if (stim.timingConfig == null)
			{
				stim.timingConfig = new DalbeViaTimingConfig();
			}


		}

		public virtual void Update(GeneralTaskItemConfiguratorParams configParams)
		{
			// When the dataset has no items left, the sprite lists keep their last values and
			// HasItemConfig becomes false, which DalbeViaTask treats as the end of the run.
			if (!SetTrial(configParams.trialIndex))
			{
				return;
			}

			SetStim();
			SetResponses();
		}


		public bool HasItemConfig => _trial != null;

		public DalbeViaItemConfig StimConfig => _stim;

		public DalbeViaItemConfig ResponseConfig => _stim;


		public DalbeViaDatasetItem TrialConfig => _trial;

		protected virtual bool SetTrial(int trialIndex)
		{
			// The next item comes from the dataset's own sequence.
			_trial = _config.dataset.NextTrial() as DalbeViaDatasetItem;
			return _trial != null;
		}

		protected virtual void SetStim()
		{
			_stim.stimArrows = Arrows(_trial.stim);
		}

		private List<Sprite> Arrows(string arrows)
		{
			List<Sprite> arrowSprites = new List<Sprite>();
			// Each character is used as a key into the stimulus set, so a three-character string
			// gives three sprites, in order.
			foreach (char ch in arrows)
			{
				arrowSprites.Add(_config.stimulusSet.GetArrow(ch.ToString()));
				
			}
			return arrowSprites;
		}

		protected virtual void SetResponses()
		{
			_stim.resp1Arrows = Arrows(_trial.resp1);
			_stim.resp2Arrows = Arrows(_trial.resp2);
		}



	}
}
