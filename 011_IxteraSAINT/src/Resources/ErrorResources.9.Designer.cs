namespace Ixtera.SAINT.Resources {
    internal partial class ErrorResources {
        
        internal static string e1141 {
            get {
                return ResourceManager.GetString("e1141", resourceCulture);
            }
        }
        
        internal static string e1142 {
            get {
                return ResourceManager.GetString("e1142", resourceCulture);
            }
        }
        
        internal static string e1150 {
            get {
                return ResourceManager.GetString("e1150", resourceCulture);
            }
        }
        
        internal static string e1151 {
            get {
                return ResourceManager.GetString("e1151", resourceCulture);
            }
        }
        
        internal static string e1152 {
            get {
                return ResourceManager.GetString("e1152", resourceCulture);
            }
        }
        
        internal static string e1153 {
            get {
                return ResourceManager.GetString("e1153", resourceCulture);
            }
        }
        
        internal static string e1154 {
            get {
                return ResourceManager.GetString("e1154", resourceCulture);
            }
        }
        
        internal static string e1155 {
            get {
                return ResourceManager.GetString("e1155", resourceCulture);
            }
        }
        
        internal static string e1156 {
            get {
                return ResourceManager.GetString("e1156", resourceCulture);
            }
        }
        
        internal static string e1157 {
            get {
                return ResourceManager.GetString("e1157", resourceCulture);
            }
        }
        
        internal static string e1158 {
            get {
                return ResourceManager.GetString("e1158", resourceCulture);
            }
        }
        
        internal static string e1159 {
            get {
                return ResourceManager.GetString("e1159", resourceCulture);
            }
        }
        
        internal static string e1160 {
            get {
                return ResourceManager.GetString("e1160", resourceCulture);
            }
        }
        
        internal static string e1161 {
            get {
                return ResourceManager.GetString("e1161", resourceCulture);
            }
        }
        
        internal static string e1162 {
            get {
                return ResourceManager.GetString("e1162", resourceCulture);
            }
        }
        
        internal static string e1163 {
            get {
                return ResourceManager.GetString("e1163", resourceCulture);
            }
        }
        
        internal static string e1164 {
            get {
                return ResourceManager.GetString("e1164", resourceCulture);
            }
        }
        
        internal static string e1165 {
            get {
                return ResourceManager.GetString("e1165", resourceCulture);
            }
        }
        
        internal static string e1166 {
            get {
                return ResourceManager.GetString("e1166", resourceCulture);
            }
        }
        
        internal static string e1167 {
            get {
                return ResourceManager.GetString("e1167", resourceCulture);
            }
        }
        
        internal static string e1168 {
            get {
                return ResourceManager.GetString("e1168", resourceCulture);
            }
        }
        
        internal static string e1169 {
            get {
                return ResourceManager.GetString("e1169", resourceCulture);
            }
        }
        
        internal static string e117 {
            get {
                return ResourceManager.GetString("e117", resourceCulture);
            }
        }
        
        internal static string e1170 {
            get {
                return ResourceManager.GetString("e1170", resourceCulture);
            }
        }
        
        internal static string e1171 {
            get {
                return ResourceManager.GetString("e1171", resourceCulture);
            }
        }
        
        internal static string e1172 {
            get {
                return ResourceManager.GetString("e1172", resourceCulture);
            }
        }
        
        internal static string e1173 {
            get {
                return ResourceManager.GetString("e1173", resourceCulture);
            }
        }
        
        internal static string e1175 {
            get {
                return ResourceManager.GetString("e1175", resourceCulture);
            }
        }
        
        internal static string e1176 {
            get {
                return ResourceManager.GetString("e1176", resourceCulture);
            }
        }
        
        internal static string e1177 {
            get {
                return ResourceManager.GetString("e1177", resourceCulture);
            }
        }
        
        internal static string e1178 {
            get {
                return ResourceManager.GetString("e1178", resourceCulture);
            }
        }
        
        internal static string e1179 {
            get {
                return ResourceManager.GetString("e1179", resourceCulture);
            }
        }
        
        internal static string e118 {
            get {
                return ResourceManager.GetString("e118", resourceCulture);
            }
        }
        
        internal static string e1180 {
            get {
                return ResourceManager.GetString("e1180", resourceCulture);
            }
        }
        
        internal static string e1181 {
            get {
                return ResourceManager.GetString("e1181", resourceCulture);
            }
        }
        
        internal static string e1183 {
            get {
                return ResourceManager.GetString("e1183", resourceCulture);
            }
        }
        
        internal static string e1184 {
            get {
                return ResourceManager.GetString("e1184", resourceCulture);
            }
        }
        
        internal static string e119 {
            get {
                return ResourceManager.GetString("e119", resourceCulture);
            }
        }
        
        internal static string e1190 {
            get {
                return ResourceManager.GetString("e1190", resourceCulture);
            }
        }
        
        internal static string e1191 {
            get {
                return ResourceManager.GetString("e1191", resourceCulture);
            }
        }
        
        internal static string e12 {
            get {
                return ResourceManager.GetString("e12", resourceCulture);
            }
        }
        
        internal static string e120 {
            get {
                return ResourceManager.GetString("e120", resourceCulture);
            }
        }
        
        internal static string e1200 {
            get {
                return ResourceManager.GetString("e1200", resourceCulture);
            }
        }
        
        internal static string e1201 {
            get {
                return ResourceManager.GetString("e1201", resourceCulture);
            }
        }
        
        internal static string e1202 {
            get {
                return ResourceManager.GetString("e1202", resourceCulture);
            }
        }
        
        internal static string e1203 {
            get {
                return ResourceManager.GetString("e1203", resourceCulture);
            }
        }
        
        internal static string e1204 {
            get {
                return ResourceManager.GetString("e1204", resourceCulture);
            }
        }
        
        internal static string e1205 {
            get {
                return ResourceManager.GetString("e1205", resourceCulture);
            }
        }
        
        internal static string e1206 {
            get {
                return ResourceManager.GetString("e1206", resourceCulture);
            }
        }
        
        internal static string e1207 {
            get {
                return ResourceManager.GetString("e1207", resourceCulture);
            }
        }
        
        internal static string e1208 {
            get {
                return ResourceManager.GetString("e1208", resourceCulture);
            }
        }
        
        internal static string e1209 {
            get {
                return ResourceManager.GetString("e1209", resourceCulture);
            }
        }
        
        internal static string e121 {
            get {
                return ResourceManager.GetString("e121", resourceCulture);
            }
        }
        
        internal static string e1210 {
            get {
                return ResourceManager.GetString("e1210", resourceCulture);
            }
        }
        
        internal static string e1211 {
            get {
                return ResourceManager.GetString("e1211", resourceCulture);
            }
        }
        
        internal static string e1212 {
            get {
                return ResourceManager.GetString("e1212", resourceCulture);
            }
        }
        
        internal static string e1213 {
            get {
                return ResourceManager.GetString("e1213", resourceCulture);
            }
        }
        
        internal static string e1214 {
            get {
                return ResourceManager.GetString("e1214", resourceCulture);
            }
        }
        
        internal static string e1215 {
            get {
                return ResourceManager.GetString("e1215", resourceCulture);
            }
        }
        
        internal static string e1216 {
            get {
                return ResourceManager.GetString("e1216", resourceCulture);
            }
        }
        
        internal static string e1217 {
            get {
                return ResourceManager.GetString("e1217", resourceCulture);
            }
        }
        
        internal static string e1218 {
            get {
                return ResourceManager.GetString("e1218", resourceCulture);
            }
        }
        
        internal static string e1219 {
            get {
                return ResourceManager.GetString("e1219", resourceCulture);
            }
        }
        
        internal static string e122 {
            get {
                return ResourceManager.GetString("e122", resourceCulture);
            }
        }
        
        internal static string e1220 {
            get {
                return ResourceManager.GetString("e1220", resourceCulture);
            }
        }
        
        internal static string e1221 {
            get {
                return ResourceManager.GetString("e1221", resourceCulture);
            }
        }
        
        internal static string e1222 {
            get {
                return ResourceManager.GetString("e1222", resourceCulture);
            }
        }
        
        internal static string e1223 {
            get {
                return ResourceManager.GetString("e1223", resourceCulture);
            }
        }
        
        internal static string e1224 {
            get {
                return ResourceManager.GetString("e1224", resourceCulture);
            }
        }
        
        internal static string e1225 {
            get {
                return ResourceManager.GetString("e1225", resourceCulture);
            }
        }
        
        internal static string e1226 {
            get {
                return ResourceManager.GetString("e1226", resourceCulture);
            }
        }
        
        internal static string e1227 {
            get {
                return ResourceManager.GetString("e1227", resourceCulture);
            }
        }
        
        internal static string e1228 {
            get {
                return ResourceManager.GetString("e1228", resourceCulture);
            }
        }
        
        internal static string e1229 {
            get {
                return ResourceManager.GetString("e1229", resourceCulture);
            }
        }
        
        internal static string e123 {
            get {
                return ResourceManager.GetString("e123", resourceCulture);
            }
        }
        
        internal static string e1230 {
            get {
                return ResourceManager.GetString("e1230", resourceCulture);
            }
        }
        
        internal static string e1231 {
            get {
                return ResourceManager.GetString("e1231", resourceCulture);
            }
        }
        
        internal static string e1232 {
            get {
                return ResourceManager.GetString("e1232", resourceCulture);
            }
        }
        
        internal static string e1233 {
            get {
                return ResourceManager.GetString("e1233", resourceCulture);
            }
        }
        
        internal static string e1234 {
            get {
                return ResourceManager.GetString("e1234", resourceCulture);
            }
        }
        
        internal static string e1235 {
            get {
                return ResourceManager.GetString("e1235", resourceCulture);
            }
        }
        
        internal static string e1236 {
            get {
                return ResourceManager.GetString("e1236", resourceCulture);
            }
        }
        
        internal static string e1237 {
            get {
                return ResourceManager.GetString("e1237", resourceCulture);
            }
        }
        
        internal static string e1238 {
            get {
                return ResourceManager.GetString("e1238", resourceCulture);
            }
        }
        
        internal static string e1239 {
            get {
                return ResourceManager.GetString("e1239", resourceCulture);
            }
        }
        
        internal static string e124 {
            get {
                return ResourceManager.GetString("e124", resourceCulture);
            }
        }
        
        internal static string e1240 {
            get {
                return ResourceManager.GetString("e1240", resourceCulture);
            }
        }
        
        internal static string e1241 {
            get {
                return ResourceManager.GetString("e1241", resourceCulture);
            }
        }
        
        internal static string e1242 {
            get {
                return ResourceManager.GetString("e1242", resourceCulture);
            }
        }
        
        internal static string e1243 {
            get {
                return ResourceManager.GetString("e1243", resourceCulture);
            }
        }
        
        internal static string e1244 {
            get {
                return ResourceManager.GetString("e1244", resourceCulture);
            }
        }
        
        internal static string e1245 {
            get {
                return ResourceManager.GetString("e1245", resourceCulture);
            }
        }
        
        internal static string e1246 {
            get {
                return ResourceManager.GetString("e1246", resourceCulture);
            }
        }
        
        internal static string e1247 {
            get {
                return ResourceManager.GetString("e1247", resourceCulture);
            }
        }
        
        internal static string e1248 {
            get {
                return ResourceManager.GetString("e1248", resourceCulture);
            }
        }
        
        internal static string e1249 {
            get {
                return ResourceManager.GetString("e1249", resourceCulture);
            }
        }
        
        internal static string e125 {
            get {
                return ResourceManager.GetString("e125", resourceCulture);
            }
        }
        
        internal static string e1250 {
            get {
                return ResourceManager.GetString("e1250", resourceCulture);
            }
        }
        
        internal static string e1251 {
            get {
                return ResourceManager.GetString("e1251", resourceCulture);
            }
        }
        
        internal static string e1252 {
            get {
                return ResourceManager.GetString("e1252", resourceCulture);
            }
        }
        
        internal static string e1253 {
            get {
                return ResourceManager.GetString("e1253", resourceCulture);
            }
        }
        
        internal static string e1254 {
            get {
                return ResourceManager.GetString("e1254", resourceCulture);
            }
        }
        
        internal static string e1255 {
            get {
                return ResourceManager.GetString("e1255", resourceCulture);
            }
        }
        
        internal static string e1256 {
            get {
                return ResourceManager.GetString("e1256", resourceCulture);
            }
        }
        
        internal static string e1257 {
            get {
                return ResourceManager.GetString("e1257", resourceCulture);
            }
        }
        
        internal static string e1258 {
            get {
                return ResourceManager.GetString("e1258", resourceCulture);
            }
        }
        
        internal static string e1259 {
            get {
                return ResourceManager.GetString("e1259", resourceCulture);
            }
        }
        
        internal static string e126 {
            get {
                return ResourceManager.GetString("e126", resourceCulture);
            }
        }
        
        internal static string e1260 {
            get {
                return ResourceManager.GetString("e1260", resourceCulture);
            }
        }
        
        internal static string e1261 {
            get {
                return ResourceManager.GetString("e1261", resourceCulture);
            }
        }
        
        internal static string e1262 {
            get {
                return ResourceManager.GetString("e1262", resourceCulture);
            }
        }
        
        internal static string e1263 {
            get {
                return ResourceManager.GetString("e1263", resourceCulture);
            }
        }
        
        internal static string e1264 {
            get {
                return ResourceManager.GetString("e1264", resourceCulture);
            }
        }
        
        internal static string e1265 {
            get {
                return ResourceManager.GetString("e1265", resourceCulture);
            }
        }
        
        internal static string e127 {
            get {
                return ResourceManager.GetString("e127", resourceCulture);
            }
        }
        
        internal static string e1271 {
            get {
                return ResourceManager.GetString("e1271", resourceCulture);
            }
        }
        
        internal static string e1272 {
            get {
                return ResourceManager.GetString("e1272", resourceCulture);
            }
        }
        
        internal static string e1273 {
            get {
                return ResourceManager.GetString("e1273", resourceCulture);
            }
        }
        
        internal static string e1274 {
            get {
                return ResourceManager.GetString("e1274", resourceCulture);
            }
        }
        
        internal static string e1275 {
            get {
                return ResourceManager.GetString("e1275", resourceCulture);
            }
        }
        
        internal static string e1276 {
            get {
                return ResourceManager.GetString("e1276", resourceCulture);
            }
        }
        
        internal static string e1277 {
            get {
                return ResourceManager.GetString("e1277", resourceCulture);
            }
        }
        
        internal static string e1278 {
            get {
                return ResourceManager.GetString("e1278", resourceCulture);
            }
        }
        
        internal static string e1279 {
            get {
                return ResourceManager.GetString("e1279", resourceCulture);
            }
        }
        
        internal static string e128 {
            get {
                return ResourceManager.GetString("e128", resourceCulture);
            }
        }
        
        internal static string e1280 {
            get {
                return ResourceManager.GetString("e1280", resourceCulture);
            }
        }
        
        internal static string e1281 {
            get {
                return ResourceManager.GetString("e1281", resourceCulture);
            }
        }
        
        internal static string e1282 {
            get {
                return ResourceManager.GetString("e1282", resourceCulture);
            }
        }
        
        internal static string e1283 {
            get {
                return ResourceManager.GetString("e1283", resourceCulture);
            }
        }
        
        internal static string e1284 {
            get {
                return ResourceManager.GetString("e1284", resourceCulture);
            }
        }
        
        internal static string e1285 {
            get {
                return ResourceManager.GetString("e1285", resourceCulture);
            }
        }
        
        internal static string e1287 {
            get {
                return ResourceManager.GetString("e1287", resourceCulture);
            }
        }
        
        internal static string e1288 {
            get {
                return ResourceManager.GetString("e1288", resourceCulture);
            }
        }
        
        internal static string e1289 {
            get {
                return ResourceManager.GetString("e1289", resourceCulture);
            }
        }
        
        internal static string e1290 {
            get {
                return ResourceManager.GetString("e1290", resourceCulture);
            }
        }
        
        internal static string e1291 {
            get {
                return ResourceManager.GetString("e1291", resourceCulture);
            }
        }
        
        internal static string e1292 {
            get {
                return ResourceManager.GetString("e1292", resourceCulture);
            }
        }
        
        internal static string e1293 {
            get {
                return ResourceManager.GetString("e1293", resourceCulture);
            }
        }
        
        internal static string e1294 {
            get {
                return ResourceManager.GetString("e1294", resourceCulture);
            }
        }
        
        internal static string e1295 {
            get {
                return ResourceManager.GetString("e1295", resourceCulture);
            }
        }
        
        internal static string e1296 {
            get {
                return ResourceManager.GetString("e1296", resourceCulture);
            }
        }
        
        internal static string e1297 {
            get {
                return ResourceManager.GetString("e1297", resourceCulture);
            }
        }
        
        internal static string e1298 {
            get {
                return ResourceManager.GetString("e1298", resourceCulture);
            }
        }
        
        internal static string e1299 {
            get {
                return ResourceManager.GetString("e1299", resourceCulture);
            }
        }
        
        internal static string e13 {
            get {
                return ResourceManager.GetString("e13", resourceCulture);
            }
        }
        
        internal static string e130 {
            get {
                return ResourceManager.GetString("e130", resourceCulture);
            }
        }
        
        internal static string e1300 {
            get {
                return ResourceManager.GetString("e1300", resourceCulture);
            }
        }
        
        internal static string e1301 {
            get {
                return ResourceManager.GetString("e1301", resourceCulture);
            }
        }
        
        internal static string e1302 {
            get {
                return ResourceManager.GetString("e1302", resourceCulture);
            }
        }
        
        internal static string e1303 {
            get {
                return ResourceManager.GetString("e1303", resourceCulture);
            }
        }
        
        internal static string e1304 {
            get {
                return ResourceManager.GetString("e1304", resourceCulture);
            }
        }
        
        internal static string e1305 {
            get {
                return ResourceManager.GetString("e1305", resourceCulture);
            }
        }
        
        internal static string e1306 {
            get {
                return ResourceManager.GetString("e1306", resourceCulture);
            }
        }
        
        internal static string e1307 {
            get {
                return ResourceManager.GetString("e1307", resourceCulture);
            }
        }
        
        internal static string e1308 {
            get {
                return ResourceManager.GetString("e1308", resourceCulture);
            }
        }
        
        internal static string e1309 {
            get {
                return ResourceManager.GetString("e1309", resourceCulture);
            }
        }
        
        internal static string e131 {
            get {
                return ResourceManager.GetString("e131", resourceCulture);
            }
        }
        
        internal static string e1310 {
            get {
                return ResourceManager.GetString("e1310", resourceCulture);
            }
        }
        
        internal static string e1311 {
            get {
                return ResourceManager.GetString("e1311", resourceCulture);
            }
        }
        
        internal static string e1312 {
            get {
                return ResourceManager.GetString("e1312", resourceCulture);
            }
        }
        
        internal static string e1313 {
            get {
                return ResourceManager.GetString("e1313", resourceCulture);
            }
        }
        
        internal static string e1314 {
            get {
                return ResourceManager.GetString("e1314", resourceCulture);
            }
        }
        
        internal static string e1315 {
            get {
                return ResourceManager.GetString("e1315", resourceCulture);
            }
        }
        
        internal static string e1316 {
            get {
                return ResourceManager.GetString("e1316", resourceCulture);
            }
        }
        
        internal static string e1317 {
            get {
                return ResourceManager.GetString("e1317", resourceCulture);
            }
        }
        
        internal static string e1318 {
            get {
                return ResourceManager.GetString("e1318", resourceCulture);
            }
        }
        
        internal static string e1319 {
            get {
                return ResourceManager.GetString("e1319", resourceCulture);
            }
        }
        
        internal static string e132 {
            get {
                return ResourceManager.GetString("e132", resourceCulture);
            }
        }
        
        internal static string e1320 {
            get {
                return ResourceManager.GetString("e1320", resourceCulture);
            }
        }
        
        internal static string e1321 {
            get {
                return ResourceManager.GetString("e1321", resourceCulture);
            }
        }
        
        internal static string e1322 {
            get {
                return ResourceManager.GetString("e1322", resourceCulture);
            }
        }
        
        internal static string e1323 {
            get {
                return ResourceManager.GetString("e1323", resourceCulture);
            }
        }
        
        internal static string e1324 {
            get {
                return ResourceManager.GetString("e1324", resourceCulture);
            }
        }
        
        internal static string e1325 {
            get {
                return ResourceManager.GetString("e1325", resourceCulture);
            }
        }
        
        internal static string e1326 {
            get {
                return ResourceManager.GetString("e1326", resourceCulture);
            }
        }
        
        internal static string e1327 {
            get {
                return ResourceManager.GetString("e1327", resourceCulture);
            }
        }
        
        internal static string e1328 {
            get {
                return ResourceManager.GetString("e1328", resourceCulture);
            }
        }
        
        internal static string e1329 {
            get {
                return ResourceManager.GetString("e1329", resourceCulture);
            }
        }
        
        internal static string e133 {
            get {
                return ResourceManager.GetString("e133", resourceCulture);
            }
        }
        
        internal static string e1330 {
            get {
                return ResourceManager.GetString("e1330", resourceCulture);
            }
        }
        
        internal static string e1331 {
            get {
                return ResourceManager.GetString("e1331", resourceCulture);
            }
        }
        
        internal static string e1332 {
            get {
                return ResourceManager.GetString("e1332", resourceCulture);
            }
        }
        
        internal static string e1333 {
            get {
                return ResourceManager.GetString("e1333", resourceCulture);
            }
        }
        
        internal static string e1334 {
            get {
                return ResourceManager.GetString("e1334", resourceCulture);
            }
        }
        
        internal static string e1335 {
            get {
                return ResourceManager.GetString("e1335", resourceCulture);
            }
        }
        
        internal static string e1336 {
            get {
                return ResourceManager.GetString("e1336", resourceCulture);
            }
        }
        
        internal static string e1337 {
            get {
                return ResourceManager.GetString("e1337", resourceCulture);
            }
        }
        
        internal static string e1338 {
            get {
                return ResourceManager.GetString("e1338", resourceCulture);
            }
        }
        
        internal static string e134 {
            get {
                return ResourceManager.GetString("e134", resourceCulture);
            }
        }
        
        internal static string e1340 {
            get {
                return ResourceManager.GetString("e1340", resourceCulture);
            }
        }
        
        internal static string e1341 {
            get {
                return ResourceManager.GetString("e1341", resourceCulture);
            }
        }
        
        internal static string e1342 {
            get {
                return ResourceManager.GetString("e1342", resourceCulture);
            }
        }
        
        internal static string e1343 {
            get {
                return ResourceManager.GetString("e1343", resourceCulture);
            }
        }
        
        internal static string e1344 {
            get {
                return ResourceManager.GetString("e1344", resourceCulture);
            }
        }
        
        internal static string e1345 {
            get {
                return ResourceManager.GetString("e1345", resourceCulture);
            }
        }
        
        internal static string e1346 {
            get {
                return ResourceManager.GetString("e1346", resourceCulture);
            }
        }
        
        internal static string e1347 {
            get {
                return ResourceManager.GetString("e1347", resourceCulture);
            }
        }
        
        internal static string e1348 {
            get {
                return ResourceManager.GetString("e1348", resourceCulture);
            }
        }
        
        internal static string e1349 {
            get {
                return ResourceManager.GetString("e1349", resourceCulture);
            }
        }
        
        internal static string e135 {
            get {
                return ResourceManager.GetString("e135", resourceCulture);
            }
        }
        
        internal static string e1350 {
            get {
                return ResourceManager.GetString("e1350", resourceCulture);
            }
        }
        
        internal static string e1351 {
            get {
                return ResourceManager.GetString("e1351", resourceCulture);
            }
        }
        
        internal static string e1352 {
            get {
                return ResourceManager.GetString("e1352", resourceCulture);
            }
        }
        
        internal static string e1353 {
            get {
                return ResourceManager.GetString("e1353", resourceCulture);
            }
        }
        
        internal static string e1354 {
            get {
                return ResourceManager.GetString("e1354", resourceCulture);
            }
        }
        
        internal static string e1355 {
            get {
                return ResourceManager.GetString("e1355", resourceCulture);
            }
        }
        
        internal static string e1356 {
            get {
                return ResourceManager.GetString("e1356", resourceCulture);
            }
        }
        
        internal static string e1357 {
            get {
                return ResourceManager.GetString("e1357", resourceCulture);
            }
        }
        
        internal static string e1358 {
            get {
                return ResourceManager.GetString("e1358", resourceCulture);
            }
        }
        
        internal static string e1359 {
            get {
                return ResourceManager.GetString("e1359", resourceCulture);
            }
        }
        
        internal static string e136 {
            get {
                return ResourceManager.GetString("e136", resourceCulture);
            }
        }
        
        internal static string e1360 {
            get {
                return ResourceManager.GetString("e1360", resourceCulture);
            }
        }
        
        internal static string e1361 {
            get {
                return ResourceManager.GetString("e1361", resourceCulture);
            }
        }
        
        internal static string e1362 {
            get {
                return ResourceManager.GetString("e1362", resourceCulture);
            }
        }
        
        internal static string e1363 {
            get {
                return ResourceManager.GetString("e1363", resourceCulture);
            }
        }
        
        internal static string e1364 {
            get {
                return ResourceManager.GetString("e1364", resourceCulture);
            }
        }
        
        internal static string e1365 {
            get {
                return ResourceManager.GetString("e1365", resourceCulture);
            }
        }
        
        internal static string e1366 {
            get {
                return ResourceManager.GetString("e1366", resourceCulture);
            }
        }
        
        internal static string e1367 {
            get {
                return ResourceManager.GetString("e1367", resourceCulture);
            }
        }
        
        internal static string e1368 {
            get {
                return ResourceManager.GetString("e1368", resourceCulture);
            }
        }
        
        internal static string e1369 {
            get {
                return ResourceManager.GetString("e1369", resourceCulture);
            }
        }
        
        internal static string e137 {
            get {
                return ResourceManager.GetString("e137", resourceCulture);
            }
        }
        
        internal static string e1370 {
            get {
                return ResourceManager.GetString("e1370", resourceCulture);
            }
        }
        
        internal static string e1371 {
            get {
                return ResourceManager.GetString("e1371", resourceCulture);
            }
        }
        
        internal static string e1372 {
            get {
                return ResourceManager.GetString("e1372", resourceCulture);
            }
        }
        
        internal static string e1373 {
            get {
                return ResourceManager.GetString("e1373", resourceCulture);
            }
        }
        
        internal static string e1374 {
            get {
                return ResourceManager.GetString("e1374", resourceCulture);
            }
        }
        
        internal static string e1375 {
            get {
                return ResourceManager.GetString("e1375", resourceCulture);
            }
        }
        
        internal static string e1376 {
            get {
                return ResourceManager.GetString("e1376", resourceCulture);
            }
        }
        
        internal static string e1377 {
            get {
                return ResourceManager.GetString("e1377", resourceCulture);
            }
        }
        
        internal static string e1378 {
            get {
                return ResourceManager.GetString("e1378", resourceCulture);
            }
        }
        
        internal static string e1379 {
            get {
                return ResourceManager.GetString("e1379", resourceCulture);
            }
        }
        
        internal static string e138 {
            get {
                return ResourceManager.GetString("e138", resourceCulture);
            }
        }
        
        internal static string e1380 {
            get {
                return ResourceManager.GetString("e1380", resourceCulture);
            }
        }
        
        internal static string e1381 {
            get {
                return ResourceManager.GetString("e1381", resourceCulture);
            }
        }
        
        internal static string e1382 {
            get {
                return ResourceManager.GetString("e1382", resourceCulture);
            }
        }
        
        internal static string e1383 {
            get {
                return ResourceManager.GetString("e1383", resourceCulture);
            }
        }
        
        internal static string e1384 {
            get {
                return ResourceManager.GetString("e1384", resourceCulture);
            }
        }
        
        internal static string e1385 {
            get {
                return ResourceManager.GetString("e1385", resourceCulture);
            }
        }
        
        internal static string e1386 {
            get {
                return ResourceManager.GetString("e1386", resourceCulture);
            }
        }
        
        internal static string e1387 {
            get {
                return ResourceManager.GetString("e1387", resourceCulture);
            }
        }
        
        internal static string e1388 {
            get {
                return ResourceManager.GetString("e1388", resourceCulture);
            }
        }
        
        internal static string e1389 {
            get {
                return ResourceManager.GetString("e1389", resourceCulture);
            }
        }
        
        internal static string e139 {
            get {
                return ResourceManager.GetString("e139", resourceCulture);
            }
        }
        
        internal static string e1390 {
            get {
                return ResourceManager.GetString("e1390", resourceCulture);
            }
        }
        
        internal static string e1391 {
            get {
                return ResourceManager.GetString("e1391", resourceCulture);
            }
        }
        
        internal static string e1392 {
            get {
                return ResourceManager.GetString("e1392", resourceCulture);
            }
        }
        
        internal static string e1393 {
            get {
                return ResourceManager.GetString("e1393", resourceCulture);
            }
        }
        
        internal static string e1394 {
            get {
                return ResourceManager.GetString("e1394", resourceCulture);
            }
        }
        
        internal static string e1395 {
            get {
                return ResourceManager.GetString("e1395", resourceCulture);
            }
        }
        
        internal static string e1396 {
            get {
                return ResourceManager.GetString("e1396", resourceCulture);
            }
        }
        
        internal static string e1397 {
            get {
                return ResourceManager.GetString("e1397", resourceCulture);
            }
        }
        
        internal static string e1398 {
            get {
                return ResourceManager.GetString("e1398", resourceCulture);
            }
        }
        
        internal static string e1399 {
            get {
                return ResourceManager.GetString("e1399", resourceCulture);
            }
        }
        
        internal static string e14 {
            get {
                return ResourceManager.GetString("e14", resourceCulture);
            }
        }
        
        internal static string e140 {
            get {
                return ResourceManager.GetString("e140", resourceCulture);
            }
        }
        
        internal static string e1400 {
            get {
                return ResourceManager.GetString("e1400", resourceCulture);
            }
        }
        
        internal static string e1401 {
            get {
                return ResourceManager.GetString("e1401", resourceCulture);
            }
        }
        
        internal static string e1402 {
            get {
                return ResourceManager.GetString("e1402", resourceCulture);
            }
        }
        
        internal static string e1403 {
            get {
                return ResourceManager.GetString("e1403", resourceCulture);
            }
        }
        
        internal static string e1404 {
            get {
                return ResourceManager.GetString("e1404", resourceCulture);
            }
        }
        
        internal static string e1405 {
            get {
                return ResourceManager.GetString("e1405", resourceCulture);
            }
        }
        
        internal static string e1406 {
            get {
                return ResourceManager.GetString("e1406", resourceCulture);
            }
        }
        
        internal static string e1407 {
            get {
                return ResourceManager.GetString("e1407", resourceCulture);
            }
        }
        
        internal static string e1408 {
            get {
                return ResourceManager.GetString("e1408", resourceCulture);
            }
        }
        
        internal static string e1409 {
            get {
                return ResourceManager.GetString("e1409", resourceCulture);
            }
        }
        
        internal static string e141 {
            get {
                return ResourceManager.GetString("e141", resourceCulture);
            }
        }
        
        internal static string e1410 {
            get {
                return ResourceManager.GetString("e1410", resourceCulture);
            }
        }
        
        internal static string e1411 {
            get {
                return ResourceManager.GetString("e1411", resourceCulture);
            }
        }
        
        internal static string e1412 {
            get {
                return ResourceManager.GetString("e1412", resourceCulture);
            }
        }
        
        internal static string e1413 {
            get {
                return ResourceManager.GetString("e1413", resourceCulture);
            }
        }
        
        internal static string e1414 {
            get {
                return ResourceManager.GetString("e1414", resourceCulture);
            }
        }
        
        internal static string e1415 {
            get {
                return ResourceManager.GetString("e1415", resourceCulture);
            }
        }
        
        internal static string e1416 {
            get {
                return ResourceManager.GetString("e1416", resourceCulture);
            }
        }
        
        internal static string e1417 {
            get {
                return ResourceManager.GetString("e1417", resourceCulture);
            }
        }
        
        internal static string e1418 {
            get {
                return ResourceManager.GetString("e1418", resourceCulture);
            }
        }
        
        internal static string e1419 {
            get {
                return ResourceManager.GetString("e1419", resourceCulture);
            }
        }
        
        internal static string e142 {
            get {
                return ResourceManager.GetString("e142", resourceCulture);
            }
        }
        
        internal static string e1420 {
            get {
                return ResourceManager.GetString("e1420", resourceCulture);
            }
        }
        
        internal static string e1421 {
            get {
                return ResourceManager.GetString("e1421", resourceCulture);
            }
        }
        
        internal static string e1422 {
            get {
                return ResourceManager.GetString("e1422", resourceCulture);
            }
        }
        
        internal static string e1423 {
            get {
                return ResourceManager.GetString("e1423", resourceCulture);
            }
        }
        
        internal static string e1424 {
            get {
                return ResourceManager.GetString("e1424", resourceCulture);
            }
        }
        
        internal static string e1425 {
            get {
                return ResourceManager.GetString("e1425", resourceCulture);
            }
        }
        
        internal static string e1426 {
            get {
                return ResourceManager.GetString("e1426", resourceCulture);
            }
        }
        
        internal static string e1427 {
            get {
                return ResourceManager.GetString("e1427", resourceCulture);
            }
        }
        
        internal static string e1428 {
            get {
                return ResourceManager.GetString("e1428", resourceCulture);
            }
        }
    }
}
