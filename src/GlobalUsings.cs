// The app's files name the assessment timer without its namespace (Cognitive.AssessmentTimer):
// the SimpleStimulusResponse and EFMat view elements declare fields of it with no using of
// Cognitive. This alias gives them the one timer there is.
global using AssessmentTimer = Cognitive.AssessmentTimer;
