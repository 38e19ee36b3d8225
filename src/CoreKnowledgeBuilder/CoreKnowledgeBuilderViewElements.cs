/*
 * Exposes the quiz screen's inspector-assigned components through
 * ICoreKnowledgeBuilderViewElements, so the views work against interface properties while the
 * scene holds concrete components. Each property simply returns its field. An unassigned field
 * therefore surfaces as null only when a view first uses that property.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The quiz screen the stimulus and response views share: the question (test string, topic,
    /// question, picture), the four answer buttons with their texts, and the feedback panel.
    /// </summary>
    public class CoreKnowledgeBuilderViewElements : MonoBehaviour, ICoreKnowledgeBuilderViewElements
    {
        public Transform testScreen;
        /// <summary>
        /// The three result marks; during feedback the stimulus view lights exactly one of them and
        /// hides them otherwise.
        /// </summary>
        public Transform correct;
        public Transform incorrect;
        public Transform timedout;
        public CoreKnowledgeBuilderTextView stimStringText;
        public CoreKnowledgeBuilderTextView stimTopicText;
        public CoreKnowledgeBuilderTextView stimQuestionText;
        public CoreKnowledgeBuilderImageView stimImage;
        /// <summary>
        /// The answer texts pair by letter with buttonA to buttonD below.
        /// </summary>
        public CoreKnowledgeBuilderTextView responseA;
        public CoreKnowledgeBuilderTextView responseB;
        public CoreKnowledgeBuilderTextView responseC;
        public CoreKnowledgeBuilderTextView responseD;
        /// <summary>
        /// Answer buttons matching responseA to responseD. The response view that wires them is not
        /// in this file.
        /// </summary>
        public Button buttonA;
        public Button buttonB;
        public Button buttonC;
        public Button buttonD;
        public CoreKnowledgeBuilderTextView feedbackResult;
        public CoreKnowledgeBuilderTextView feedbackInfo;
        public CoreKnowledgeBuilderTextView feedbackProgress;
        /// <summary>
        /// Stays hidden outside feedback. The stimulus view shows it, adds a one-shot handler, and
        /// removes it on the tap.
        /// </summary>
        public Button feedbackContinueButton;

        public Transform testScreenContainer => testScreen;
        public Transform correctContainer => correct;
        public Transform incorrectContainer => incorrect;
        public Transform timedoutContainer => timedout;
        /// <summary>
        /// Each text field's component type implements ISettableTextView, so these properties
        /// return the fields directly.
        /// </summary>
        public ISettableTextView stimString => stimStringText;
        public ISettableTextView stimTopic => stimTopicText;
        public ISettableTextView stimQuestion => stimQuestionText;
        public ISettableImageView stimImg => stimImage;
        public ISettableTextView responseAText => responseA;
        public ISettableTextView responseBText => responseB;
        public ISettableTextView responseCText => responseC;
        public ISettableTextView responseDText => responseD;
        public Button responseAButton => buttonA;
        public Button responseBButton => buttonB;
        public Button responseCButton => buttonC;
        public Button responseDButton => buttonD;
        public ISettableTextView feedbackResultText => feedbackResult;
        public ISettableTextView feedbackInfoText => feedbackInfo;
        public ISettableTextView feedbackProgressText => feedbackProgress;
        /// <summary>
        /// feedbackButton is the name the stimulus view uses for the continue button.
        /// </summary>
        public Button feedbackButton => feedbackContinueButton;
    }
}
