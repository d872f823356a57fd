using System.Collections.Generic;

public class Const
{
    // Promoted apps, one "name|iconurl|url" string each; null until the game fills it.
    public static List<string> list_postAppInfo;
}
