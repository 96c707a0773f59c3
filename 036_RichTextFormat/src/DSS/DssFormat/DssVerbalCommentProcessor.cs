/*
 * Shifts the timing of a playback token list to make room for verbal comments.
 * InsertVerbalComments sorts a copy of the comments by start time, then inserts them one at a
 * time. For each comment, LocateToken finds the token that covers its start time, and
 * InsertVerbalComment lengthens that token or pushes it and every later token by the comment's
 * length. Each insertion sees times already moved by the ones before it.
 */
using System;
using System.Collections.Generic;

using DNSIDX;

namespace DSS.DssFormat
{
    public class DssVerbalCommentProcessor
    {
        /// <summary>
        /// A token's end is the next token's start, unless that is 0 (an untimed token); then it is
        /// the token's own start plus its duration, which is also used for the last token. Returns
        /// the first token whose start is at or before nTime and whose end is after it, or
        /// InvalidIndex. Example: tokens at 0 (duration 400) and 500 give token 0 the end 500, so
        /// time 450 returns 0.
        /// </summary>
        private int LocateToken(IDXPlaybackInfo playbackInfo, int nTime)
        {
            int nTokenLocatedAt;

            nTokenLocatedAt = (int)Global.Constants.InvalidIndex;

            IDXPlaybackToken playbackToken;
            int nTotalTokens;
            int nCountLimit;

            nTotalTokens = playbackInfo.Tokens.Count;
            nCountLimit = nTotalTokens - 1;

            for( int i=0; i < nTotalTokens; i++ )
            {
                int nEndTime;

                playbackToken = playbackInfo.Tokens[i];
                
                if( i < nCountLimit )
                {
                    nEndTime = playbackInfo.Tokens[i + 1].StartTime; //  start time of next token is the end timing of this token

                    if (nEndTime == 0)  //  if next token has no audio part
                        nEndTime = (playbackToken.StartTime + playbackToken.Duration);
                }
                else  //  so, we are at the last token
                    nEndTime = (playbackToken.StartTime + playbackToken.Duration);

                if (nTime >= playbackToken.StartTime && nTime < nEndTime)
                {
                    nTokenLocatedAt = i;
                    break;
                }
                else if (nTime == 0 && nEndTime == 0) //  so nTime=0, this mostly occurs for first token
                {
                    nTokenLocatedAt = i;
                    break;
                }
            }

            return nTokenLocatedAt;
        }

        /// <summary>
        /// Example: a comment from 450 to 1450 lasts 1000. It falls inside token 0 (start 0,
        /// duration 400), so that duration becomes 1400 and token 1 moves from 500 to 1500. Returns
        /// false only when no token is found; otherwise returns true, even after a logged error.
        /// </summary>
        private Boolean InsertVerbalComment(ref IDXPlaybackInfo playbackInfo, DssVerbalComment verbalComment)
        {
            try
            {
                int nTokenIndex;
                int nVcDuration;
                int nCount;
                
                nTokenIndex = LocateToken(playbackInfo, verbalComment.StartTime);
                
                if (nTokenIndex < 0)
                    return false;
                        
                nVcDuration = verbalComment.EndTime - verbalComment.StartTime;
                
                // A comment starting exactly at a token's start pushes that token itself instead
                // of lengthening it.
                if( playbackInfo.Tokens[nTokenIndex].StartTime != verbalComment.StartTime )
                {
                    playbackInfo.Tokens[nTokenIndex].Duration += nVcDuration; //  add dur to current token            

                    nCount = nTokenIndex + 1;
                }
                else
                    nCount = nTokenIndex;

                // Untimed tokens (start 0) after the index are shifted too.
                for (int i=nCount; i < playbackInfo.Tokens.Count; i++)
                {
                    playbackInfo.Tokens[i].StartTime += nVcDuration;            //  add dur too
                }
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error,"DssVerbalCommentProcessor", "InsertVerbalComment", ex.Message);
            }

            return true;
        }


        Boolean ValidateList(List<DssVerbalComment> listVerbalComments)
        {
            return true;
        }

        
        /// <summary>
        /// Sorts a copy, so the caller's list keeps its order; List.Sort is not stable, so comments
        /// with equal starts can swap places.
        /// </summary>
        List<DssVerbalComment> SortAscending(List<DssVerbalComment> listVerbalComments)
        {
            List<DssVerbalComment> listSortedComments;

            listSortedComments = new List<DssVerbalComment>();

            listSortedComments.AddRange(listVerbalComments);
            listSortedComments.Sort(CompareVcAscendingSort);

            return listSortedComments;
        }


        private static int CompareVcAscendingSort(DssVerbalComment x, DssVerbalComment y)
        {
            return x.StartTime - y.StartTime;
        }


        public void InsertVerbalComments(ref IDXPlaybackInfo idxPlaybackInfo, List<DssVerbalComment> listVerbalComments)
        {
            List<DssVerbalComment> sortedList;

            sortedList = SortAscending(listVerbalComments);

            try
            {
                for (int i = 0; i < sortedList.Count; i++)
                    InsertVerbalComment(ref idxPlaybackInfo, sortedList[i]);
            }
            catch (Exception ex)
            {
                RichTextFormat.Log.VRLog.Output(RichTextFormat.Log.VRLog.LogType.Error,"DssVerbalCommentProcessor", "InsertVerbalComment", ex.Message);
            }
        }
    }
}
