using System.Collections.Generic;

// Texts that rise over the board, one after another.
public class AnimatedText
{
    private static AnimatedText instance;
    public Queue<string> texts = new Queue<string>();

    public static AnimatedText Instance
    {
        get
        {
            if (instance == null)
                instance = new AnimatedText();

            return instance;
        }
    }

    public void QueueText(string text)
    {
        texts.Enqueue(text);
    }
}
