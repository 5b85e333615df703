/*
 * Node of a tree of int values: each node holds one value, its children and a flag saying whether
 * a word ends here. AddIfNoExist reuses a child with the same value and can only set its end flag,
 * never clear it. So adding "ab" after "abc" marks the b node as an end and keeps c below it.
 */
using System.Collections.Generic;

public class WordNode
{
    private int value;
    private bool isLast;
    private List<WordNode> subNodes;

    public WordNode(int value,bool isLast)
    {
        this.value = value;
        this.isLast = isLast;
    }

    public bool IsLast
    {
        get
        {
            return isLast;
        }
        set
        {
            isLast = value;
        }
    }

    /**
     * add node
     */
    private WordNode AddNode(WordNode node)
    {
        if (subNodes ==null)
        {
            subNodes = new List<WordNode>();
        }
        subNodes.Add(node);
        return node;
    }

    /**
     * add campbin include add
     */
    public WordNode AddIfNoExist(int value,bool isLast)
    {
        if (subNodes == null)
        {
            return AddNode(new WordNode(value, isLast));
        }

        foreach(var vobj in subNodes)
        {
            if (vobj.value == value)
            {
                if (!vobj.isLast && isLast)
                {
                    vobj.isLast = true;
                }
                return vobj;
            }
        }

        return AddNode(new WordNode(value, isLast));
    }

    /// <summary>
    /// Checks the children one by one and returns null when there are none or none match.
    /// </summary>
    public WordNode queryNode(int value)
    {
        if (subNodes == null)
        {
            return null;
        }
        foreach (var vobj in subNodes)
        {
            if (vobj.value == value)
            {
                return vobj;
            }
        }
        return null;
    }

}
