/*
 * Holds one NPC's id, picture id and name in private fields behind get/set method pairs;
 * ConvertoModel reads the three values from JSON through the setters and returns the result
 * without storing it anywhere.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class NPC
    {
        private int npcId;

        private int npcPicId;

        private String npcName;

        /// <summary>
        /// Null until assigned, as it has no initializer.
        /// </summary>
        public static List<NPC> npcList;

        public static NPC ConvertoModel(JSONObject jsonObject)
        {
            NPC npc = new NPC();
            // Convert.ToInt32 rounds halves to even and throws OverflowException outside the int
            // range.
            npc.setNpcId(Convert.ToInt32(jsonObject.GetNumber("npcId")));
            npc.setNpcPicId(Convert.ToInt32(jsonObject.GetNumber("npcPicId")));
            npc.setNpcName(jsonObject.GetString("npcName"));
            return npc;
        }



        public int getNpcId()
        {
            return npcId;
        }

        public void setNpcId(int npcId)
        {
            this.npcId = npcId;
        }

        public int getNpcPicId()
        {
            return npcPicId;
        }

        public void setNpcPicId(int npcPicId)
        {
            this.npcPicId = npcPicId;
        }

        public String getNpcName()
        {
            return npcName;
        }

        public void setNpcName(String npcName)
        {
            this.npcName = npcName;
        }
       
    }
