<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:template match="/Report/calc/data">
    <html>
      <head><title>Loop Calculation</title></head>
      <body>
        <h1>Loop Calculation</h1>
        <p><xsl:value-of select="site/sitename" /></p>
        <p>${Site_Installer.Properties.Report:GeneratedOn} <xsl:value-of select="site/generateddate" /></p>
        <xsl:for-each select="panel">
          <xsl:for-each select="general">
            <h2><xsl:value-of select="title" /></h2>
            <table border="1">
              <tr><th>${Site_Installer.Properties.Report:PanelName}</th><td><xsl:value-of select="panelname" /></td></tr>
              <tr><th>${Site_Installer.Properties.Report:NetworkAddress}</th><td><xsl:value-of select="paneladdress" /></td></tr>
              <tr><th>Panel type</th><td><xsl:value-of select="paneltype" /> / <xsl:value-of select="panelproduct" /></td></tr>
              <tr><th>Battery standby / alarm time</th><td><xsl:value-of select="batterystandbytime" /> / <xsl:value-of select="batteryalarmtime" /></td></tr>
              <tr><th>Battery required / fitted (Ah)</th><td><xsl:value-of select="batterypower" /> / <xsl:value-of select="batterymax" /></td></tr>
              <tr><th>Battery capacity (%)</th><td><xsl:value-of select="batterycapacity" /></td></tr>
              <tr><th>Conventional sounder current (A)</th><td><xsl:value-of select="convsoundercurrent" /></td></tr>
              <tr><th>Idle current: panel / aux boards / loops / total (A)</th><td><xsl:value-of select="panelcurrentidle" /> / <xsl:value-of select="auxcurrentidle" /> / <xsl:value-of select="loopscurrentidle" /> / <xsl:value-of select="totalcurrentidle" /></td></tr>
              <tr><th>Alarm current: panel / aux boards / loops / total (A)</th><td><xsl:value-of select="panelcurrentalarm" /> / <xsl:value-of select="auxcurrentalarm" /> / <xsl:value-of select="loopscurrentalarm" /> / <xsl:value-of select="totalcurrentalarm" /></td></tr>
              <tr><th>Status</th><td><xsl:value-of select="state" /></td></tr>
            </table>
          </xsl:for-each>
          <table border="1">
            <tr><th>Conventional sounders / aux boards</th><th>Amount</th></tr>
            <xsl:for-each select="conventionalsounders/subdevice | auxboards/subdevice">
              <tr><td><xsl:value-of select="productdescription" /></td><td><xsl:value-of select="amount" /></td></tr>
            </xsl:for-each>
          </table>
          <xsl:for-each select="loops/loop">
            <xsl:variable name="i" select="position()" />
            <h3><xsl:value-of select="title" /></h3>
            <table border="1">
              <tr><th>Devices / sounders / I/O / ZMU</th><td><xsl:value-of select="devicecount" /> / <xsl:value-of select="sounderdevicecount" /> / <xsl:value-of select="iodevicecount" /> / <xsl:value-of select="zmudevicecount" /></td></tr>
              <tr><th>Cable</th><td><xsl:value-of select="cabletype" />, <xsl:value-of select="cablelength" /> m</td></tr>
              <tr><th>LEDs illuminated</th><td><xsl:value-of select="ledsilluminated" /></td></tr>
              <tr><th>Voltage drop normal / alarm / max (V)</th><td><xsl:value-of select="voltagedropnormal" /> / <xsl:value-of select="voltagedropalarm" /> / <xsl:value-of select="voltagedropmax" /></td></tr>
              <tr><th>Current normal / alarm (A)</th><td><xsl:value-of select="currentnormal" /> / <xsl:value-of select="currentalarm" /></td></tr>
              <tr><th>Status</th><td><xsl:value-of select="state" /></td></tr>
            </table>
            <xsl:for-each select="../../loopdevices/loop[$i]">
              <h4><xsl:value-of select="title" /></h4>
              <table border="1">
                <tr><th>${Site_Installer.Properties.Report:Address}</th><th>${Site_Installer.Properties.Report:DeviceType}</th><th>Product</th><th>Cable to next (m)</th><th>Idle (V / A)</th><th>Alarm (V / A)</th></tr>
                <xsl:for-each select="devices/device">
                  <tr><td><xsl:value-of select="address" /></td><td><xsl:value-of select="typedescription" /></td><td><xsl:value-of select="productdescription" /></td><td><xsl:value-of select="lengthtonext" /></td><td><xsl:value-of select="resultidle" /></td><td><xsl:value-of select="resultalarm" /></td></tr>
                </xsl:for-each>
              </table>
            </xsl:for-each>
          </xsl:for-each>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
