namespace FenmeVia.Core.Enums
{
    /// <summary>
    /// Steps of a recorded video statement. Values are numbered 0 to 7 in declared order, from
    /// Prepare through Thankyou, so inserting or reordering members changes the number of every
    /// later step. That matters wherever a state is stored or compared by number. Several members
    /// carry long scripts of interviewer prompts in block comments. Those are spoken guidance for
    /// the person recording, not code, and do not change the values. Prepare is 0, so an unset
    /// state reads as Prepare. Incident may cover one to many videos and People both audio and
    /// video, so a step is not tied to a single recording.
    /// </summary>
    public enum VideoStatementState
    {
        
        Prepare,            // setting up stuff
        Introduction,       /* Introduce themselves, date, time
                             * “My name is <full name>.I have been advised that some information I provide within this video statement may be used in evidence
                             * should the case proceed to court.I therefore do not wish any of this to be disclosed or distributed in any way without
                             * my permission until such time as the case goes to court.I now wish to provide a statement concerning a matter of 
                             * mutual concern regarding myself and the subject at that address<Airport>.I am aware that this statement will also be
                             * released without my consent at any time, and that it will be shown to court and to the suspect should that become necessary. */
        Scene,              // set scene with narration - video
                            /* Let’s talk about the scene.
                             * In terms of CCTV, are there any cameras, not just security cameras, but any public address or any others, any speed cameras on roads,
                             * things which might capture the event?
                             * And what were the police doing in terms of the scene and demonstrations of the police response, up until the arrest?
                             * What were the people around you doing in terms of us understanding the scene? */
        Incident,           // will be used to cover the incident location - one to many videos
                            /* Strictly, just for the very first account I will speak across the top, because we want to know what the first thing is that you saw or heard to understand why you thought to make this witness statement.  /* works with the button pressed */
                            /* I do not want or expect anyone to attempt to make physical contact with the suspect whilst using the app. Rather the airport authorites should report the incidents. Other passengers will be filming with their mobile phones, making audio notes and taking photographs of this incident too, but there is nothing else I intend to do. I will not be inciting, suggesting or expecting anyone else to take any other action. . Does that make sense? */
        People,             // will be used to cover people/ what was said - this will be audio aswell as video
                            /*What happened to the person? How did they respond? What was the tone of their voice? What was the tone of their eyes? For example, some people do their best to be calm and polite but they may be raising their voice and you might have seen serious anger and upset on their face.
Something about that person who was quite worked up, a police officer put his hand on their shoulder in a way to try and calm them down. In that moment, you might have seen a flicker of frustration, or even a strain to remain calm, almost the start of a smile – a bit of embarrassment, that they were being worked up in front of their family, or a bit of superiority that what the person was doing wasn’t being that effective.
What was the phrasing you might have heard used by the suspect? Listen out for any dog-whistling. I find that when people are really angry, they tend to describe people by their nationality and not by their name.
*/
        Outcome,            // should be able to rattle through this - and should cover count and length of video and audio
        /// <summary>
        /// Last chance to re-record before the statement is accepted; Thankyou follows and stops
        /// recording.
        /// </summary>
        Confirm,            // Video and Audio - any changes?  Any last thought about that scene?
                            // Would you be happy to have that put out as your statement?
        Thankyou,           // stop recording
                            /* Really got a strong sense of the nature of this crime.  The police suggests you put this into MoJ (not that this is the MoJ) but recognises you are an advocate and the police is always very keen to work with Hate Crime Support Advocates.  So we will ask you to stay on every case as a HCSA so that we can call on your local expertise and address any special needs or vulnerability that you may have as a witness/victim.
Then we need to see if there is any point that would make sense for us to ask you to give evidence in court.  We will try to manage your needs in that if we decide to proceed. */

    }
}
