using Stimuli;
using System;
using System.Collections.Generic;
using LightJson;

namespace Localization
{
    /// <summary>
    /// Language settings of a battery context, made by a language/region selection stage and kept
    /// in
    /// that context as "localizationManager"; language stages add tasks' localization data to it.
    /// </summary>
    public class LocalizationManager
    {
        private readonly Dictionary<Guid, (string language, JsonValue data)> localizationData = new Dictionary<Guid, (string, JsonValue)>();

        /// <summary>
        /// Each task's localization data and its language, by task id.
        /// </summary>
        public IReadOnlyDictionary<Guid, (string language, JsonValue data)> LocalizationData => localizationData;

        /// <summary>
        /// The context the manager was made in.
        /// </summary>
        public Guid LocalizationContextLevel { get; }

        /// <summary>
        /// Whether the selection was made for the whole app rather than this context.
        /// </summary>
        public bool IsGlobal { get; private set; }

        public LanguageRegionSelectionStageInfo Selection { get; private set; }

        public LocalizationManager(LanguageRegionSelectionStageInfo selection, Guid contextId)
        {
            LocalizationContextLevel = contextId;
            Configure(selection);
            GlobalServiceProvider.AddResourceToContext(contextId, "localizationManager", this);
        }

        public void Configure(LanguageRegionSelectionStageInfo selection)
        {
            Selection = selection;
            IsGlobal = selection.SetGlobally;
        }

        /// <summary>
        /// Keeps a task's localization data in the given language; a later call for the task
        /// replaces it.
        /// </summary>
        public void AddLocalizationData(Guid taskId, string language, JsonValue data) => localizationData[taskId] = (language, data);
    }
}
