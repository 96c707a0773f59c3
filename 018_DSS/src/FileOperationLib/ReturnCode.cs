namespace DSS.FileOperationLib
{
    /// <summary>
    /// Results of ValidateExecuteCommand: OK, a refused command, and the refusals that name the
    /// processing state of the item (transcription or voice recognition, by its status), as the
    /// ResultCode values of those states.
    /// </summary>
    internal static class ReturnCode
    {
        internal const ResultCode OK = ResultCode.Success;
        internal const ResultCode CommandIsInvalid = ResultCode.ErrorExecutionRestriction;

        // Transcription stage: in progress (input), pending (transcription), finished (edition)
        internal const ResultCode SeparatedInputError = ResultCode.ErrorStatusTranscriptionInProgress;
        internal const ResultCode SeparatedTranscriptionError = ResultCode.ErrorStatusTranscriptionPending;
        internal const ResultCode SeparatedEditionError = ResultCode.ErrorStatusTranscriptionFinished;
        internal const ResultCode FinishedTranscriptionError = ResultCode.ErrorStatusTranscriptionFinished;

        // Voice recognition stage
        internal const ResultCode SpeechRecognitionInputError = ResultCode.ErrorStatusVoiceRecognitionInProgress;
        internal const ResultCode SpeechRecognitionTranscriptionError = ResultCode.ErrorStatusVoiceRecognitionPending;
        internal const ResultCode SpeechRecognitionEditionError = ResultCode.ErrorStatusVoiceRecognitionFinished;
        internal const ResultCode SpeechRecognitionWaitingForAutoCorrectingError = ResultCode.ErrorStatusVoiceRecognitionWaiting;
    }
}
