/*
 * Holds one car feature or skill: name, description, picture id, a skill value, a duration and a
 * speed bonus, stored in private fields behind get/set method pairs. ConvertoModel reads these
 * from a JSON object through the setters and registers the result in the static CarSkill
 * dictionary under its id, so later code can look a feature up by the featuerOne or featuerTwo
 * number a car carries.
 */
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;

        public class CarFeatruer
        {
            private int id;
            private String name;
            private String discription;
            /// <summary>
            /// picId and skillPro are read as strings with GetString, unlike the integer id fields.
            /// </summary>
            private String picId;
            private String skillPro;
            private int skillTime;
            private int speendAddition;
       
            public static List<CarFeatruer> carlist = new List<CarFeatruer>();
            /// <summary>
            /// Features keyed by id. ConvertoModel adds each parsed entry, and Dictionary.Add
            /// throws ArgumentException on a repeated id, so parsing the same data again needs the
            /// dictionary cleared first.
            /// </summary>
            public static Dictionary<int, CarFeatruer> CarSkill = new Dictionary<int, CarFeatruer>();

            public String getDiscription()
            {
                return discription;
            }

            public void setDiscription(String discription)
            {
                this.discription = discription;
            }

            public String getPicId()
            {
                return picId;
            }

            public void setPicId(String picId)
            {
                this.picId = picId;
            }

            public String getSkillPro()
            {
                return skillPro;
            }

            public void setSkillPro(String skillPro)
            {
                this.skillPro = skillPro;
            }

            public int getSkillTime()
            {
                return skillTime;
            }

            public void setSkillTime(int skillTime)
            {
                this.skillTime = skillTime;
            }

            
            public int getId()
            {
                return id;
            }

            public void setId(int id)
            {
                this.id = id;
            }

            public String getName()
            {
                return name;
            }

            public void setName(String name)
            {
                this.name = name;
            }

            public int getSpeendAddition()
            {
                return speendAddition;
            }

            public void setSpeendAddition(int speendAddition)
            {
                this.speendAddition = speendAddition;
            }

            

            /// <summary>
            /// Numbers go through Convert.ToInt32, which rounds halves to even and throws
            /// OverflowException outside the int range.
            /// </summary>
            public static CarFeatruer ConvertoModel(JSONObject jsonObject)
            {
                CarFeatruer entity = new CarFeatruer();
                entity.setId(Convert.ToInt32(jsonObject.GetNumber("id")));
                entity.setName(jsonObject.GetString("name"));
                // The JSON key is spelled "descption" while the field is discription; renaming
                // either side breaks the mapping.
                entity.setDiscription(jsonObject.GetString("descption"));
                entity.setPicId(jsonObject.GetString("picId"));
                entity.setSkillPro(jsonObject.GetString("skillPro"));
                entity.setSkillTime(Convert.ToInt32(jsonObject.GetNumber("skillTime")));
                entity.setSpeendAddition(Convert.ToInt32(jsonObject.GetNumber("speendAddition")));
                // The key is read from the JSON again rather than taken from getId(), which gives
                // the same value because both come from the same conversion.
                CarSkill.Add(Convert.ToInt32(jsonObject.GetNumber("id")), entity);
               
                return entity;
            }
        }
