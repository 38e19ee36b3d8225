/*
 * Builds the assessment summary panel. Each call to AddRow creates a row from the prefab under the
 * row container, keeps it in a list so ResetState can destroy it later, and moves the bottom items
 * after the newest row. InitOld is the self-contained path: it clears the panel and reads saved
 * NBack and Span scores and session counters from player data. When asked, it adds an NBack row
 * before a Span row, then fills the session progress bar. The button hook lets a caller react to
 * the panel's single button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DorbeDex.Feedback
{
    public class FeedbacksManager : MonoBehaviour
    {

#pragma warning disable 0649

        [SerializeField] private Transform assessmentRowContainer;
        [SerializeField] private AssessmentRow assessmentRowPrefab;
        [SerializeField] private Transform bottomItems;
        [SerializeField] private StatProgressView progressView;

        [SerializeField] private Button button;

#pragma warning restore 0649

        /// <summary>
        /// Wraps the plain Action in a method group so it fits the UnityEvent listener signature;
        /// each call adds another listener, so calling this twice runs the callback twice per
        /// click.
        /// </summary>
        public void AddButtonListener( Action callback )
        {
            button.onClick.AddListener( callback.Invoke );
        }

        public void ResetState()
        {
            // Unity's Destroy removes the row objects at the end of the frame, while the list is
            // cleared at once so later AddRow calls start from an empty list.
            foreach( AssessmentRow row in rows )
            {
                Destroy( row.gameObject );
            }

            rows.Clear();
        }

        public void AddRow( string sectionLabelText, string collectedLabelText, string scoreLabelText, int collectedCount, int scoreCount, int[] scoreHistory = null, int currentSession = -1, int collectedItemVariant = 0, bool isGamified = true )
        {
            // Converts the numeric counts to text and forwards every other argument unchanged, so
            // 15 items becomes "15".
            AddRow( sectionLabelText, collectedLabelText, scoreLabelText, collectedCount.ToString(), scoreCount.ToString(), scoreHistory, currentSession, collectedItemVariant, isGamified );
        }

        public void AddRow( string sectionLabelText, string collectedLabelText, string scoreLabelText, string collectedCount, string scoreCount, int[] scoreHistory = null, int currentSession = -1, int collectedItemVariant = 0, bool isGamified = true )
        {
            AssessmentRow row = Instantiate( assessmentRowPrefab, assessmentRowContainer );
            rows.Add( row );

            row.Init( sectionLabelText, collectedLabelText, scoreLabelText, collectedCount, scoreCount, scoreHistory, currentSession, collectedItemVariant, isGamified );
            // Moving the bottom items to the last sibling keeps them after every row added so far,
            // since each new row is appended at the end of the container.
            bottomItems.SetAsLastSibling();
        }

        public void SetProgress( int cur, int max )
        {
            // Row Progress
            progressView.Init( cur, max, "" );
        }

        public void InitOld( bool showSpan, bool showNBack )
        {
            ResetState();

            if( showNBack )
            {
                InitNbackOld();
            }

            if( showSpan )
            {
                InitSpanOld();
            }

            InitProgressViewOld();
        }

        private void InitNbackOld()
        {
            int itemsCollected              = BGC.Users.PlayerData.GetInt( "Dorbedex_nback_items_collected", 0 );
            int score                       = BGC.Users.PlayerData.GetInt( "Dorbedex_nback_score", 0 );
            LightJson.JsonArray scoreHistory= BGC.Users.PlayerData.GetJsonArray( "Dorbedex_nback_score_history" );

            // Scores stay null when no history array is stored, and that null is passed on to the
            // row; otherwise each JSON entry is cast to int in order.
            int[] scores                    = null;
            if( scoreHistory != null )
            {
                scores                      = new int[scoreHistory.Count];
                for( int i = 0; i < scoreHistory.Count; i++ )
                    scores[i]               = (int)scoreHistory[i];
            }

            int currentSession              = BGC.Users.PlayerData.GetInt( "Dorbedex_current_session", 0 );

            AddRow( "NBack", "Items Collected", "Memory Score", itemsCollected, score, scores, currentSession, 0 );
        }
        
        private void InitSpanOld()
        {
            int itemsCollected              = BGC.Users.PlayerData.GetInt( "Dorbedex_span_items_collected", 0 );
            int score                       = BGC.Users.PlayerData.GetInt( "Dorbedex_span_score", 0 );
            LightJson.JsonArray scoreHistory= BGC.Users.PlayerData.GetJsonArray( "Dorbedex_span_score_history" );

            int[] scores                    = null;
            if( scoreHistory != null )
            {
                scores                      = new int[scoreHistory.Count];
                for( int i = 0; i < scoreHistory.Count; i++ )
                    scores[i]               = (int)scoreHistory[i];
            }
            
            int currentSession              = BGC.Users.PlayerData.GetInt( "Dorbedex_current_session", 0 );

            AddRow( "Span", "Items Collected", "Memory Score", itemsCollected, score, scores, currentSession, 1 );
        }

        private void InitProgressViewOld()
        {
            int current                     = BGC.Users.PlayerData.GetInt( "Dorbedex_current_session", 0 );
            // Both counters default to 0 when absent, so a player with no saved sessions shows 0
            // of 0.
            int max                         = BGC.Users.PlayerData.GetInt( "Dorbedex_total_session", 0 );
            SetProgress( current, max );
        }
        
        private List< AssessmentRow > rows = new List< AssessmentRow >();
    }
}
