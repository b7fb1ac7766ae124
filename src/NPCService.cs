/*
 * Finds an NPC by id in a supplied list and returns a new NPC carrying that entry's id, name and
 * picture id.
 */
using System.Collections.Generic;

public class NPCService
{

    public NPCService()
    {

    }

    /// <summary>
    /// With no match the freshly constructed NPC is returned as built; with duplicate ids the last
    /// match wins.
    /// </summary>
    public NPC getNPCById(int id,List<NPC> npcList)
    {
        NPC npc = new NPC();
        foreach (NPC n in npcList )
        {
            if (n.getNpcId() == id)
            {
                npc.setNpcId(n.getNpcId());
                npc.setNpcName(n.getNpcName());
                npc.setNpcPicId(n.getNpcPicId());
            }
        }

        return npc;
    }
}
