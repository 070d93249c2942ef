/*
 * Plays a sequence of nine pictures on one GUITexture and then loads the "levelselect" scene.
 * Update acts as a state machine keyed by pictureNo. While pictureOn is true, the alpha kept in
 * lerpedColor rises toward 1. A picture ends when its scroll reaches a limit or when frameTimer
 * passes changeframe; either clears pictureOn so the picture fades out. Once the alpha reaches
 * zero, the next texture is set up with its inset, hold time and fade speed, and pictureOn is
 * turned back on.
 */
using System;

[Serializable]
public class story : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D image1;

    /// <summary>
    /// The texture fields from image2 to image9 are swapped onto the guiTexture as pictureNo
    /// reaches 2 to 9.
    /// </summary>
    public UnityEngine.Texture2D image2;

    public UnityEngine.Texture2D image3;

    public UnityEngine.Texture2D image4;

    public UnityEngine.Texture2D image5;

    public UnityEngine.Texture2D image6;

    public UnityEngine.Texture2D image7;

    public UnityEngine.Texture2D image8;

    public UnityEngine.Texture2D image9;

    /// <summary>
    /// Current alpha of the guiTexture. It starts at 0, so the first picture fades in. A fade stops
    /// only after passing 0 or 1, so the value can overshoot either bound by one frame's step. The
    /// scroll rules also read it to decide when to begin moving.
    /// </summary>
    public float lerpedColor;

    /// <summary>
    /// Each frame the alpha moves by deltaTime / fadeTime, so a value of 10 gives 0.1 per second. A
    /// new value is set when each picture is set up, and it governs both that picture's fade-in and
    /// its later fade-out.
    /// </summary>
    public float fadeTime;

    /// <summary>
    /// These fields, together with finalFade, are copied into fadeTime as pictures 2 to 9 are set
    /// up; picture 2 takes twotothree, picture 3 takes threetofour, and so on.
    /// </summary>
    public float twotothree;

    public float threetofour;

    public float fourtofive;

    public float fivetosix;

    public float sixtoseven;

    public float seventoeight;

    public float eighttonine;

    public float finalFade;

    /// <summary>
    /// Pixels per second for the scrolls of pictures 1 and 7; picture 8 scrolls at 0.7 times this
    /// rate.
    /// </summary>
    public float speedScroll;

    /// <summary>
    /// Runs from 1 to 9. It is a float compared with ==, which stays exact because it only steps by
    /// 1 from 1.
    /// </summary>
    public float pictureNo;

    /// <summary>
    /// True while a picture is shown or fading in. False starts the fade-out, and once the alpha is
    /// gone it triggers the switch to the next picture.
    /// </summary>
    public bool pictureOn;

    public float resolutionWidth;

    public float resolutionHeight;

    /// <summary>
    /// While this is true, frameTimer gains deltaTime each frame and is compared against
    /// changeframe.
    /// </summary>
    public bool timer;

    public float frameTimer;

    public float changeframe;

    /// <summary>
    /// Counts the seconds picture 8 is held fully opaque before it scrolls; it is never reset in
    /// this class.
    /// </summary>
    public float frame8timer;

    public float frame2Delay;

    public float frame3Delay;

    public float frame4Delay;

    public float frame5Delay;

    public float frame6Delay;

    /// <summary>
    /// Seconds the screen stays empty after picture 7 fades out, before picture 8 is set up.
    /// </summary>
    public float blankTime;

    public float frame8Delay;

    public float finalFrame;

    public float frame8hold;

    /// <summary>
    /// Half-period in seconds of picture 6's shake; shakeDistance is the shake's reach in pixels.
    /// </summary>
    public float duration;

    public float shakeDistance;

    /// <summary>
    /// Sets defaults only; Inspector values saved with the scene replace these.
    /// </summary>
    public story()
    {
        fadeTime = 10;
        twotothree = 1;
        threetofour = 0.8f;
        fourtofive = 0.8f;
        fivetosix = 0.8f;
        sixtoseven = 0.8f;
        seventoeight = 0.8f;
        eighttonine = 0.8f;
        finalFade = 5;
        speedScroll = 5;
        pictureNo = 1;
        pictureOn = true;
        changeframe = 6;
        frame2Delay = 5;
        frame3Delay = 3;
        frame4Delay = 2;
        frame5Delay = 3;
        frame6Delay = 2;
        blankTime = 2;
        frame8Delay = 2;
        finalFrame = 5;
        frame8hold = 2;
        duration = 0.5f;
        shakeDistance = 500;
    }

    // Use this for initialization
    public void Start()
    {
        // Picture 1 is made twice the screen width and anchored at the bottom-left, so scrolling
        // it left reveals its right half; for example, a 1920-wide screen gives an inset width of
        // 3840.
        resolutionWidth = UnityEngine.Screen.width;
        resolutionHeight = UnityEngine.Screen.height;
        // pixelInset is a Rect struct returned by value, so each edit copies it, changes one field
        // and assigns it back; changing a field on the property directly would not compile.
        var widthInset = guiTexture.pixelInset;
        widthInset.width = resolutionWidth * 2;
        guiTexture.pixelInset = widthInset;
        var heightInset = guiTexture.pixelInset;
        heightInset.height = resolutionHeight;
        guiTexture.pixelInset = heightInset;
        var leftInset = guiTexture.pixelInset;
        leftInset.x = 0;
        guiTexture.pixelInset = leftInset;
        var bottomInset = guiTexture.pixelInset;
        bottomInset.y = 0;
        guiTexture.pixelInset = bottomInset;
    }

    // Update is called once per frame
    public void Update()
    {
        resolutionWidth = UnityEngine.Screen.width;
        resolutionHeight = UnityEngine.Screen.height;
        if (pictureNo == 1)
        {
            // Picture 1 starts scrolling only once it is half faded in. When the fade-out drops
            // the alpha below 0.5, the scroll stops again.
            if (guiTexture.pixelInset.x > (-resolutionWidth) && lerpedColor >= 0.5f)
            {
                float scrolledX = guiTexture.pixelInset.x - UnityEngine.Time.deltaTime * speedScroll;
                var scrollInset = guiTexture.pixelInset;
                scrollInset.x = scrolledX;
                guiTexture.pixelInset = scrollInset;
                // The fade-out begins at 90% of one screen width; with 1920 pixels, that is once x
                // passes -1728.
                if (guiTexture.pixelInset.x < (-resolutionWidth * 0.9f))
                {
                    pictureOn = false;
                }
            }
        }
        if (pictureNo == 6)
        {
            float shakeAmount, shakeX;
            // PingPong over Time.time makes a triangle wave from 0 to duration and back, and
            // dividing gives 0..1. With 0.5 and 500, x swings between 0 and -500 once per second.
            // The phase follows game time, not the moment picture 6 appeared.
            shakeAmount = UnityEngine.Mathf.PingPong(UnityEngine.Time.time, duration) / duration;
            shakeX = shakeAmount * (-shakeDistance);
            var shakeInset = guiTexture.pixelInset;
            shakeInset.x = shakeX;
            guiTexture.pixelInset = shakeInset;
        }
        if (pictureNo == 7)
        {
            // Picture 7 starts at minus half a screen width and slides right once its alpha
            // reaches 0.2. Its fade-out starts when its left edge reaches 0, not from the hold
            // timer.
            if (guiTexture.pixelInset.x < 0 && lerpedColor >= 0.2f)
            {
                float scrolledX = guiTexture.pixelInset.x + UnityEngine.Time.deltaTime * speedScroll;
                var scrollInset = guiTexture.pixelInset;
                scrollInset.x = scrolledX;
                guiTexture.pixelInset = scrollInset;
            }
            else if (guiTexture.pixelInset.x >= 0)
            {

                pictureOn = false;

            }
        }
        if (pictureNo == 8)
        {
            // Picture 8 moves only once it is fully opaque. It first waits frame8hold seconds,
            // then scrolls up until it is within 100 pixels of the bottom.
            if (guiTexture.pixelInset.y < (-100) && lerpedColor >= 1)
            {
                if (frame8timer < frame8hold && lerpedColor >= 1)
                {
                    frame8timer = frame8timer + UnityEngine.Time.deltaTime;
                    // Returning skips the rest of Update during the hold. Nothing below needs to
                    // run here, because the alpha is already at 1 and the timer is off.
                    return;
                }
                float scrolledY = guiTexture.pixelInset.y + UnityEngine.Time.deltaTime * speedScroll * 0.7f;
                var scrollInset = guiTexture.pixelInset;
                scrollInset.y = scrolledY;
                guiTexture.pixelInset = scrollInset;
            }
            else if (guiTexture.pixelInset.y >= (-100))
            {
                // From here, every frame keeps the timer armed with frame8Delay, so the shared
                // check below starts the fade-out once that hold passes.
                changeframe = frame8Delay;
                timer = true;

            }
        }
        if (timer)
        {
            frameTimer = frameTimer + UnityEngine.Time.deltaTime;
        }
        // Picture 7 is left out here because its frameTimer measures the blank gap after it.
        if (timer && frameTimer > changeframe && pictureNo != 7)
        {
            timer = false;
            frameTimer = 0;
            pictureOn = false;
        }
        // The fade-out is checked before the switch, so the next picture is set up only on a later
        // frame, after the alpha has reached zero.
        if (lerpedColor > 0 && !pictureOn)
        {
            lerpedColor = lerpedColor - ((1 / fadeTime) * UnityEngine.Time.deltaTime);
            var fadeColor = guiTexture.color;
            fadeColor.a = lerpedColor;
            guiTexture.color = fadeColor;
        }
        else if (!pictureOn)
        {
            // The timer, zeroed when picture 6's hold expired and off since then, now counts the
            // blank gap. Each frame returns early until blankTime passes.
            if (pictureNo == 7 && frameTimer < blankTime)
            {
                timer = true;
                return;
            }
            // This check comes before the increment, so after picture 9 fades out the scene loads
            // instead of a tenth picture.
            if (pictureNo == 9)
            {
                UnityEngine.Application.LoadLevel("levelselect");
                return;
            }
            pictureNo = pictureNo + 1;
            if (pictureNo == 2)
            {
                // Each setup runs while the alpha is at or below zero, so the texture swap and
                // inset reset are not seen.
                guiTexture.texture = image2;
                var leftInset = guiTexture.pixelInset;
                leftInset.x = 0;
                guiTexture.pixelInset = leftInset;
                var bottomInset = guiTexture.pixelInset;
                bottomInset.y = 0;
                guiTexture.pixelInset = bottomInset;
                var widthInset = guiTexture.pixelInset;
                widthInset.width = resolutionWidth;
                guiTexture.pixelInset = widthInset;
                var heightInset = guiTexture.pixelInset;
                heightInset.height = resolutionHeight;
                guiTexture.pixelInset = heightInset;
                changeframe = frame2Delay;
                timer = true;
                fadeTime = twotothree;
            }
            else if (pictureNo == 3)
            {
                guiTexture.texture = image3;
                var leftInset = guiTexture.pixelInset;
                leftInset.x = 0;
                guiTexture.pixelInset = leftInset;
                var bottomInset = guiTexture.pixelInset;
                bottomInset.y = 0;
                guiTexture.pixelInset = bottomInset;
                var widthInset = guiTexture.pixelInset;
                widthInset.width = resolutionWidth;
                guiTexture.pixelInset = widthInset;
                var heightInset = guiTexture.pixelInset;
                heightInset.height = resolutionHeight;
                guiTexture.pixelInset = heightInset;
                changeframe = frame3Delay;
                fadeTime = threetofour;
                timer = true;
            }
            else if (pictureNo == 4)
            {
                guiTexture.texture = image4;
                var leftInset = guiTexture.pixelInset;
                leftInset.x = 0;
                guiTexture.pixelInset = leftInset;
                var bottomInset = guiTexture.pixelInset;
                bottomInset.y = 0;
                guiTexture.pixelInset = bottomInset;
                var widthInset = guiTexture.pixelInset;
                widthInset.width = resolutionWidth;
                guiTexture.pixelInset = widthInset;
                var heightInset = guiTexture.pixelInset;
                heightInset.height = resolutionHeight;
                guiTexture.pixelInset = heightInset;
                changeframe = frame4Delay;
                fadeTime = fourtofive;
                timer = true;
            }
            else if (pictureNo == 5)
            {
                guiTexture.texture = image5;
                var leftInset = guiTexture.pixelInset;
                leftInset.x = 0;
                guiTexture.pixelInset = leftInset;
                var bottomInset = guiTexture.pixelInset;
                bottomInset.y = 0;
                guiTexture.pixelInset = bottomInset;
                var widthInset = guiTexture.pixelInset;
                widthInset.width = resolutionWidth;
                guiTexture.pixelInset = widthInset;
                var heightInset = guiTexture.pixelInset;
                heightInset.height = resolutionHeight;
                guiTexture.pixelInset = heightInset;
                changeframe = frame5Delay;
                fadeTime = fivetosix;
                timer = true;
            }
            else if (pictureNo == 6)
            {
                guiTexture.texture = image6;
                var leftInset = guiTexture.pixelInset;
                leftInset.x = 0;
                guiTexture.pixelInset = leftInset;
                var bottomInset = guiTexture.pixelInset;
                bottomInset.y = 0;
                guiTexture.pixelInset = bottomInset;
                var widthInset = guiTexture.pixelInset;
                widthInset.width = resolutionWidth;
                guiTexture.pixelInset = widthInset;
                var heightInset = guiTexture.pixelInset;
                heightInset.height = resolutionHeight;
                guiTexture.pixelInset = heightInset;
                changeframe = frame6Delay;
                fadeTime = sixtoseven;
                timer = true;
            }
            else if (pictureNo == 7)
            {
                guiTexture.texture = image7;
                var leftInset = guiTexture.pixelInset;
                // The picture is 1.5 screens wide and starts half a screen to the left, with its
                // right edge on the screen's right edge; its scroll covers that half screen.
                leftInset.x = (-resolutionWidth) * 0.5f;
                guiTexture.pixelInset = leftInset;
                var bottomInset = guiTexture.pixelInset;
                bottomInset.y = 0;
                guiTexture.pixelInset = bottomInset;
                var widthInset = guiTexture.pixelInset;
                widthInset.width = resolutionWidth * 1.5f;
                guiTexture.pixelInset = widthInset;
                var heightInset = guiTexture.pixelInset;
                heightInset.height = resolutionHeight;
                guiTexture.pixelInset = heightInset;
                fadeTime = seventoeight;
            }
            else if (pictureNo == 8)
            {
                // The timer is stopped and cleared of the blank gap, so the hold for picture 8 only
                // starts after its scroll, at the "scroll done" branch in Update.
                timer = false;
                frameTimer = 0;
                guiTexture.texture = image8;
                var leftInset = guiTexture.pixelInset;
                leftInset.x = 0;
                guiTexture.pixelInset = leftInset;
                var bottomInset = guiTexture.pixelInset;
                // The picture is two screens tall, with its lower half below the screen at first.
                bottomInset.y = (-resolutionHeight);
                guiTexture.pixelInset = bottomInset;
                var widthInset = guiTexture.pixelInset;
                widthInset.width = resolutionWidth;
                guiTexture.pixelInset = widthInset;
                var heightInset = guiTexture.pixelInset;
                heightInset.height = resolutionHeight * 2;
                guiTexture.pixelInset = heightInset;
                fadeTime = eighttonine;
            }
            else if (pictureNo == 9)
            {
                guiTexture.texture = image9;
                var leftInset = guiTexture.pixelInset;
                leftInset.x = 0;
                guiTexture.pixelInset = leftInset;
                var bottomInset = guiTexture.pixelInset;
                bottomInset.y = 0;
                guiTexture.pixelInset = bottomInset;
                var widthInset = guiTexture.pixelInset;
                widthInset.width = resolutionWidth;
                guiTexture.pixelInset = widthInset;
                var heightInset = guiTexture.pixelInset;
                heightInset.height = resolutionHeight;
                guiTexture.pixelInset = heightInset;
                changeframe = finalFrame;
                fadeTime = finalFade;
                timer = true;
                // frameTimer may still be counting from picture 8, whose branch keeps re-arming
                // the timer during its fade-out, so it is zeroed to give picture 9 its full
                // finalFrame hold.
                frameTimer = 0;
            }

            // Setting this back to true lets the fade-in below start in this same frame.
            pictureOn = true;
        }
        if (lerpedColor < 1 && pictureOn)
        {
            // For example, a fadeTime of 0.8 adds 1.25 per second, so the picture becomes fully
            // opaque in about 0.8 seconds.
            lerpedColor = lerpedColor + ((1 / fadeTime) * UnityEngine.Time.deltaTime);
            var fadeColor = guiTexture.color;
            fadeColor.a = lerpedColor;
            guiTexture.color = fadeColor;
        }
    }
}
