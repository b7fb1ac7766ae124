/*
 * Maps one JSON object to a user id and achievement id pair; ConvertoModel does not add to the
 * static userachievelist.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class UserAchievement
    {
        public int userId;
        public int achieve_id;

        public static List<UserAchievement> userachievelist = new List<UserAchievement>();

        public static UserAchievement ConvertoModel(JSONObject jsonObject)
        {
            UserAchievement entity = new UserAchievement();

            // Convert.ToInt32 throws OverflowException outside the int range.
            entity.userId = Convert.ToInt32(jsonObject.GetNumber("userId"));
            entity.achieve_id = Convert.ToInt32(jsonObject.GetNumber("achieve_id"));
            return entity;
        }
    }
